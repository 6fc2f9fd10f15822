/*
 * A product type known by Code, with RawEggId as one fixed id.
 */
namespace Shared.Common.Entities;

public class ProductType : BaseEntity
{
    public static readonly Guid RawEggId = new("00000000-0000-0000-0001-000000000001");

    public string Code { get; set; } = "";
}
