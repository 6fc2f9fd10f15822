using Shared.Common.Entities;
using Shared.Common.Models;

namespace Shared.Interfaces;

public interface IProductionRunService
{
    /// <summary>
    /// Books one packed box on the production batch document: its share of the raw eggs, and the
    /// packing material of the product's BOM and packaging. Returns the document.
    /// </summary>
    Task<DocumentModel> AllocateBoxAsync(
        ProductionRunModel productionRunModel,
        ProductionRunProductModel productionRunProduct,
        DocumentModel productionBatchDocument,
        ProductionBatchModel currentProductionBatch,
        IEnumerable<ProductionReplenishmentModel> replenishments,
        Location productionLocation,
        Lot productionLot,
        decimal componentQuantity,
        decimal packagingQuantity);
}
