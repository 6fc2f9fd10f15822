/*
 * One line of a document: an optional product with an ordered and an actual quantity, an optional
 * unit of measure with its factor, and the allocations that fill the line.
 */
using Shared.Common.Enums;

namespace Shared.Common.Entities;

public class DocumentLine : BaseEntity
{
    public Guid DocumentId { get; set; }
    public Guid? ProductId { get; set; }
    public Product? Product { get; set; }
    public DocumentLineType DocumentLineType { get; set; }
    public decimal OrderedQuantity { get; set; }
    public decimal Quantity { get; set; }
    public Guid? UOMId { get; set; }
    public UOM? UOM { get; set; }
    /// <summary>
    /// Starts at one, not at the zero a decimal would otherwise hold.
    /// </summary>
    public decimal UOMFactor { get; set; } = decimal.One;
    public List<DocumentLineAllocation> DocumentLineAllocations { get; set; } = new();
}
