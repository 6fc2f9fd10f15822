/*
 * Links a product, by ProductId, to one egg size kept as id and navigation.
 */
namespace Shared.Common.Entities;

public class ProductEggSizeMapping : BaseEntity
{
    public Guid? ProductId { get; set; }
    public Guid? EggSizeId { get; set; }
    public EggSize EggSize { get; set; } = null!;
}
