/*
 * One allocation of a product quantity within a document. Its DocumentId is required, but
 * DocumentLineId may be null, so an allocation can belong to a document without belonging to a
 * line. It can name an input lot and an output lot, an origin and a destination location and
 * handling unit, a packaging, a production batch and an egg size. Each of these is a nullable Guid
 * paired with its navigation property.
 */
namespace Shared.Common.Entities;

public class DocumentLineAllocation : BaseEntity
{
    public Guid DocumentId { get; set; }
    public Guid? DocumentLineId { get; set; }
    public Guid? ProductId { get; set; }
    /// <summary>
    /// The navigation property is marked non-null even though ProductId is nullable.
    /// </summary>
    public Product Product { get; set; } = null!;
    public Guid? UOMId { get; set; }
    public UOM? UOM { get; set; }
    /// <summary>
    /// Like DocumentLine.UOMFactor, this starts at one rather than zero.
    /// </summary>
    public decimal UOMFactor { get; set; } = decimal.One;
    public decimal Quantity { get; set; }
    public Guid? LotId { get; set; }
    public Lot? Lot { get; set; }
    public Guid? OutputLotId { get; set; }
    public Lot? OutputLot { get; set; }
    public Guid? OriginLocationId { get; set; }
    public Location? OriginLocation { get; set; }
    public Guid? DestinationLocationId { get; set; }
    public Location? DestinationLocation { get; set; }
    public Guid? OriginHandlingUnitId { get; set; }
    public HandlingUnit? OriginHandlingUnit { get; set; }
    public Guid? DestinationHandlingUnitId { get; set; }
    public HandlingUnit? DestinationHandlingUnit { get; set; }
    public Guid? ProductPackagingId { get; set; }
    public ProductPackaging? ProductPackaging { get; set; }
    public Guid? ProductionBatchId { get; set; }
    public ProductionBatch? ProductionBatch { get; set; }
    public Guid? EggSizeId { get; set; }
    public EggSize? EggSize { get; set; }
}
