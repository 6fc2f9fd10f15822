namespace Shared.Common.Entities;

public class BOMLine : BaseEntity
{
    public Product Product { get; set; } = null!;
    /// <summary>How much of the product one pack takes.</summary>
    public decimal ProductQuantity { get; set; }
}
