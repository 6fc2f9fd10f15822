/*
 * How much of one product sits at one location, optionally narrowed by handling unit, lot,
 * packaging and UOM. Quantity is the full amount and Available is the part of it that is not
 * reserved. The nullable ids let a level leave any of those optional keys unset.
 */
namespace Shared.Common.Entities;

public class StockLevel : BaseEntity
{
    public Guid? ProductId { get; set; }
    public Product Product { get; set; } = null!;
    public Guid? LocationId { get; set; }
    public Location Location { get; set; } = null!;
    public Guid? HandlingUnitId { get; set; }
    public HandlingUnit? HandlingUnit { get; set; }
    public Guid? LotId { get; set; }
    public Lot? Lot { get; set; }
    public Guid? ProductPackagingId { get; set; }
    public ProductPackaging? ProductPackaging { get; set; }
    public Guid? UOMId { get; set; }
    public UOM? UOM { get; set; }
    public decimal Quantity { get; set; }
    /// <summary>The part of Quantity that no other document has reserved.</summary>
    public decimal Available { get; set; }
}
