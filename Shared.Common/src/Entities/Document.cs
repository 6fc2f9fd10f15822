/*
 * A document of some type, with an optional series, supplier and origin location, a planned
 * quantity and its lines. Each reference pairs a nullable Guid with its navigation property.
 */
namespace Shared.Common.Entities;

public class Document : BaseEntity
{
    public Guid? DocumentTypeId { get; set; }
    public DocumentType DocumentType { get; set; } = null!;
    public Guid? SeriesId { get; set; }
    public Series? Series { get; set; }
    public Guid? SupplierId { get; set; }
    public Supplier? Supplier { get; set; }
    public Guid? OriginLocationId { get; set; }
    public Location? OriginLocation { get; set; }
    public decimal QuantityPlanned { get; set; }
    public List<DocumentLine> DocumentLines { get; set; } = new();
}
