/*
 * Criteria for listing products by activity, product types, egg production systems and egg grade.
 */
namespace Shared.Common.Filters;

public class ProductFilter
{
    public bool? IsActive { get; set; }
    public List<Guid>? ProductTypeIds { get; set; }
    public List<Guid>? EggProductionSystemIds { get; set; }
    public Guid? EggGradeId { get; set; }
}
