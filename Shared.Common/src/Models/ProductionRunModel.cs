/*
 * A read-only view of a ProductionRun: its egg grader and the entity's own supplies list. Changes
 * made to that list therefore reach the run.
 */
using Shared.Common.Entities;

namespace Shared.Common.Models;

public class ProductionRunModel
{
    private readonly ProductionRun _productionRun;

    public ProductionRunModel(ProductionRun productionRun)
    {
        _productionRun = productionRun;
    }

    public EggGrader? EggGrader => _productionRun.EggGrader;

    public List<ProductionRunSupply> ProductionRunSupplies => _productionRun.ProductionRunSupplies;
}
