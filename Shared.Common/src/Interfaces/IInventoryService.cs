using Shared.Common.Entities;
using Shared.Common.Filters;

namespace Shared.Interfaces;

public interface IInventoryService
{
    /// <param name="onlyAvailable">true leaves out the stock levels with nothing available.</param>
    Task<List<StockLevel>> GetStockLevelsAsync(InventoryFilter filter, bool onlyAvailable);
}
