/*
 * A bill of materials, made up of product lines that each give a quantity per pack.
 */
namespace Shared.Common.Entities;

public class BOM : BaseEntity
{
    public List<BOMLine> Lines { get; set; } = new();
}
