using Shared.Common.Entities;

namespace Shared.Common.Models;

/// <summary>
/// A product made in a production run: the grader lanes it is packed from, its bill of materials
/// and its packaging.
/// </summary>
public class ProductionRunProductModel
{
    public List<int> Lanes { get; set; } = new();
    public BOM? BOM { get; set; }
    public ProductPackaging? ProductPackaging { get; set; }
}
