/*
 * A named packaging made of lines, each a product with its quantity.
 */
namespace Shared.Common.Entities;

public class ProductPackaging : BaseEntity
{
    public string Name { get; set; } = "";
    public List<ProductPackagingLine> ProductPackagingLines { get; set; } = new();
}
