/*
 * Lists stock levels with the navigations a stock view needs, narrowed by an inventory filter and
 * an availability flag.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Common.Entities;
using Shared.Common.Filters;
using Shared.Data.DbContexts;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services;

public class DBInventoryService : DBBaseEntityService<StockLevel>, IInventoryService
{
    public DBInventoryService(IDbContextFactory<AppDbContext> contextFactory, IEntityEventStore entityEventStore)
        : base(contextFactory, entityEventStore)
    {
    }

    /// <summary>
    /// Loads each stock level's handling unit, location, unit and packaging, its lot with the lot
    /// type, and its product with the product type and tracking type.
    /// </summary>
    private static readonly string[] Includes =
    [
        nameof(StockLevel.HandlingUnit),
        $"{nameof(StockLevel.Lot)}.{nameof(Lot.LotType)}",
        nameof(StockLevel.ProductPackaging),
        nameof(StockLevel.Location),
        nameof(StockLevel.UOM),
        $"{nameof(StockLevel.Product)}.{nameof(Product.ProductType)}",
        $"{nameof(StockLevel.Product)}.{nameof(Product.StockTrackingType)}"
    ];

    /// <summary>
    /// The conditions combine with AND. A null list or id skips its condition, and an empty list
    /// matches nothing. onlyAvailable drops rows whose Available is zero or below, so a row with
    /// Quantity 5 and Available 0 is left out.
    /// </summary>
    public Task<List<StockLevel>> GetStockLevelsAsync(InventoryFilter filter, bool onlyAvailable)
    {
        return GetListAsync(query => query
            .Where(x => filter.ProductIds == null || filter.ProductIds.Contains(x.ProductId!.Value))
            .Where(x => filter.LocationIds == null || filter.LocationIds.Contains(x.LocationId!.Value))
            .Where(x => filter.HandlingUnitId == null || x.HandlingUnitId == filter.HandlingUnitId)
            .Where(x => !onlyAvailable || x.Available > 0), Includes);
    }
}
