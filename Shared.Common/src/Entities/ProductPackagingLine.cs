/*
 * One line of a packaging: the product it holds, kept as id and navigation, with a decimal
 * quantity.
 */
namespace Shared.Common.Entities;

public class ProductPackagingLine : BaseEntity
{
    public Guid? ProductPackagingId { get; set; }
    public Guid? ProductId { get; set; }
    public Product Product { get; set; } = null!;
    public decimal Quantity { get; set; }
}
