using Shared.Common.Entities;

namespace Shared.Util;

public static class LotUtil
{
    /// <summary>
    /// A new lot for eggs that come straight from a pavilion: laid on the given day, in the given
    /// production system, by the given producer. Its code is the series, the day and the producer
    /// code, as in "2025-250601-1PT1234567".
    /// </summary>
    public static Lot CreateHatcheryLot(
        LotType lotType,
        Series? series,
        Product product,
        DateTime layDate,
        EggProductionSystem eggProductionSystem,
        string? eggProducerCode)
    {
        return new Lot
        {
            Code = string.Join("-", new[] { series?.Code, layDate.ToString("yyMMdd"), eggProducerCode }
                .Where(x => !string.IsNullOrWhiteSpace(x))),
            LotType = lotType,
            LotTypeId = lotType.Id,
            Product = product,
            ProductId = product.Id,
            LayDate = layDate.Date,
            EggProductionSystem = eggProductionSystem,
            EggProductionSystemId = eggProductionSystem.Id,
            EggProducerCode = eggProducerCode
        };
    }
}
