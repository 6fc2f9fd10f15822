using Shared.Common.Entities;

namespace Shared.Util;

public static class ProductUtil
{
    /// <summary>The navigations a product needs to be shown and counted.</summary>
    public static readonly string[] MinimalIncludes =
    [
        nameof(Product.UOM),
        nameof(Product.ProductType),
        nameof(Product.StockTrackingType),
        nameof(Product.EggProductionSystem)
    ];
}
