/*
 * Wraps one ProductionBatch, exposing its id and handing back the same entity from GetEntity.
 */
using Shared.Common.Entities;

namespace Shared.Common.Models;

public class ProductionBatchModel
{
    private readonly ProductionBatch _productionBatch;

    public ProductionBatchModel(ProductionBatch productionBatch)
    {
        _productionBatch = productionBatch;
    }

    public Guid? Id => _productionBatch.Id;

    public ProductionBatch GetEntity() => _productionBatch;
}
