/*
 * AllocateBoxAsync allocates the inputs of one box onto a production batch document. It first
 * loads the base unit, then runs three allocation steps in a fixed order on the same document: egg
 * inputs, BOM packing materials and packaging materials. Only the egg step is awaited, and only it
 * receives the base unit and the component quantity. Only the packing-material step receives the
 * packaging quantity. GetOrCreateEggInputComponentLine keeps a single product-less component line
 * per document to carry raw egg allocations.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Common.Entities;
using Shared.Common.Enums;
using Shared.Common.Models;
using Shared.Data.DbContexts;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services
{
    public partial class DBProductionRunService
    {
        private readonly IProductService _productService;
        private readonly ILotTypeService _lotTypeService;
        private readonly IUOMService _uomService;

        public DBProductionRunService(
            IDbContextFactory<AppDbContext> contextFactory,
            IEntityEventStore entityEventStore,
            IProductService productService,
            ILotTypeService lotTypeService,
            IUOMService uomService)
            : base(contextFactory, entityEventStore)
        {
            _productService = productService;
            _lotTypeService = lotTypeService;
            _uomService = uomService;
        }

        public async Task<DocumentModel> AllocateBoxAsync(
            ProductionRunModel productionRunModel,
            ProductionRunProductModel productionRunProduct,
            DocumentModel productionBatchDocument,
            ProductionBatchModel currentProductionBatch,
            IEnumerable<ProductionReplenishmentModel> replenishments,
            Location productionLocation,
            Lot productionLot,
            decimal componentQuantity,
            decimal packagingQuantity)
        {
            // The base unit is loaded before any step runs, so a missing base unit throws before
            // this method passes the document on.
            UOM baseUnitUom = await _uomService.FindByIdAsync(UOM.BaseUnitId)
                ?? throw new Exception("Base unit not found.");

            // Eggs go first. This step alone gets the base unit and componentQuantity.
            await AllocateEggInputsAsync(
                productionRunModel,
                productionRunProduct,
                productionBatchDocument,
                currentProductionBatch,
                replenishments,
                baseUnitUom,
                productionLocation,
                componentQuantity,
                productionLot);

            // This step alone gets packagingQuantity.
            AllocateBomPackingMaterials(
                productionRunProduct,
                productionBatchDocument,
                currentProductionBatch,
                replenishments,
                productionLocation,
                packagingQuantity,
                productionLot);

            AllocatePackagingMaterials(
                productionRunProduct,
                productionBatchDocument,
                currentProductionBatch,
                replenishments,
                productionLocation,
                productionLot);

            // Returns the same instance that came in, not a copy.
            return productionBatchDocument;
        }

        /// <summary>
        /// Returns the component line without a product, counted in the base unit, that carries
        /// every raw egg allocation of the batch, creating it when the document has none.
        /// </summary>
        private DocumentLineModel GetOrCreateEggInputComponentLine(
            DocumentModel productionBatchDocument,
            UOM baseUnitUom)
        {
            // A component line with no product marks the egg input line. When several lines match,
            // only the first is used.
            DocumentLineModel? eggInputComponentLine = productionBatchDocument.DocumentLines
                .FirstOrDefault(dl => dl.DocumentLineType == DocumentLineType.Component && dl.Product == null);

            if (eggInputComponentLine == null)
            {
                // A new line starts in the base unit with factor 1 and quantity zero. DocumentId
                // reads Id.Value, which throws when the document has no id yet.
                eggInputComponentLine = new(new DocumentLine
                {
                    DocumentLineType = DocumentLineType.Component,
                    DocumentId = productionBatchDocument.Id!.Value,
                    UOM = baseUnitUom,
                    UOMId = baseUnitUom.Id,
                    UOMFactor = decimal.One,
                    Quantity = decimal.Zero
                });

                // The line is added to the document so the next call finds it instead of creating
                // a second one.
                productionBatchDocument.DocumentLines.Add(eggInputComponentLine);
            }

            return eggInputComponentLine;
        }
    }
}
