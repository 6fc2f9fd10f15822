using Shared.Common.Entities;

namespace Shared.Common.Models;

/// <summary>
/// Stock brought to a production run for one product, one line per stock level.
/// </summary>
public class ProductionReplenishmentModel
{
    public Product Product { get; set; } = null!;
    public List<ProductionReplenishmentLineModel> Lines { get; set; } = new();
}
