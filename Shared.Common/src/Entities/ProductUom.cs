namespace Shared.Common.Entities;

public class ProductUom : BaseEntity
{
    public Guid? ProductId { get; set; }
    public Guid? UOMId { get; set; }
    public UOM UOM { get; set; } = null!;
    /// <summary>How many of the product's own unit one of this unit holds.</summary>
    public decimal Factor { get; set; } = decimal.One;
}
