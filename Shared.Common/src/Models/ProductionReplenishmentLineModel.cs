/*
 * One line of a replenishment, holding the StockLevel it stands for.
 */
using Shared.Common.Entities;

namespace Shared.Common.Models;

public class ProductionReplenishmentLineModel
{
    public StockLevel StockLevel { get; set; } = null!;
}
