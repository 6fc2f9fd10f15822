/*
 * A production run: the egg grader it uses and the supplies feeding it.
 */
namespace Shared.Common.Entities;

public class ProductionRun : BaseEntity
{
    public Guid? EggGraderId { get; set; }
    public EggGrader? EggGrader { get; set; }
    public List<ProductionRunSupply> ProductionRunSupplies { get; set; } = new();
}
