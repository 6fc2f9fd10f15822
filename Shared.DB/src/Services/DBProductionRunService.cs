/*
 * Builds the component side of a production batch document for one production run product. Egg
 * input is split evenly over raw egg replenishments and active accumulator supplies. Packing
 * material is booked from the BOM and from the product packaging definition. Each allocator first
 * finds or creates a component line, then finds or creates an allocation keyed on lot, origin,
 * batch and output lot. It adds a quantity to that allocation and calls the line's
 * RecalculateQuantity. Existing allocations are matched and incremented, not replaced, so repeated
 * calls for the same batch add up, and nothing here saves the document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Shared.Common.Entities;
using Shared.Common.Enums;
using Shared.Common.Filters;
using Shared.Common.Models;
using Shared.Common.ValueObjects;
using Shared.DB.Services;
using Shared.Events;
using Shared.Interfaces;
using Shared.Util;
using Microsoft.EntityFrameworkCore;


namespace Shared.DB.Services
{
    public partial class DBProductionRunService : DBBaseEntityService<ProductionRun>, IProductionRunService
    {
        /// <summary>
        /// Splits componentQuantity equally over every egg source and then equally over the output
        /// lot product's egg sizes, adding each share to an allocation on the egg input line.
        /// Example: 360 eggs, 2 raw egg replenishments, 1 accumulator supply in the zones and 3 egg
        /// sizes give rawEggDiv 3, so each allocation grows by 360 / 3 / 3 = 40. If rawEggDiv stays
        /// 0, neither loop has a source to visit, so no division takes place.
        /// </summary>
        private async Task AllocateEggInputsAsync(
            ProductionRunModel productionRunModel,
            ProductionRunProductModel productionRunProduct,
            DocumentModel productionBatchDocument,
            ProductionBatchModel currentProductionBatch,
            IEnumerable<ProductionReplenishmentModel> replenishments,
            UOM baseUnitUom,
            Location productionLocation,
            decimal componentQuantity,
            Lot productionLot)
        {
            Console.WriteLine("AllocateEggInputsAsync");
            // Allocations from both kinds of source, accumulator supplies and replenishments, all
            // go on this single line.
            DocumentLineModel eggInputComponentLine = GetOrCreateEggInputComponentLine(
                productionBatchDocument,
                baseUnitUom);

            // Only replenishments whose product type code is "rawegg" take part. ToList fixes the
            // set, so the count used in the divisor matches the loop at the end.
            List<ProductionReplenishmentModel> rawEggReplenishments = replenishments
                .Where(r => r.Product.ProductType.Code == "rawegg").ToList();
            // Every source gets the same share of the box: the divisor counts the raw egg
            // replenishments and, below, each active accumulator supply whose tracks fall in the
            // product's zones.
            int rawEggDiv = rawEggReplenishments.Count;

            // The grader is checked before the zones, because the zones come from its
            // track-to-lane mappings.
            if (productionRunModel.EggGrader == null)
            {
                throw new ArgumentException("ProductionRunModel must have an EggGrader defined.");
            }

            // get zone according to EggGrader and ProductionRunProduct lanes.
            List<int> zones = productionRunModel.EggGrader.TrackLaneMappings
                .Where(kvp => kvp.Value.Intersect(productionRunProduct.Lanes).Any())
                .Select(kvp => kvp.Key).ToList();
        
            // A zone is a mapping key whose lanes share at least one lane with the product's
            // lanes. Example: mappings {1: [1,2], 2: [3,4]} and product lanes [2] give zones [1].
            // The throw happens both when there are no mappings and when none of them overlap the
            // product's lanes.
            if (!zones.Any())
            {
                throw new Exception("EggGrader does not have any TrackGroupLaneMappings defined.");
            }

            Console.WriteLine($"AllocateEggInputsAsync - zones: {zones}");

            // Egg sizes come from the output lot's product, not from the run product. With no egg
            // sizes the inner loops never run, and no allocation is made.
            var eggSizes = productionLot.Product.ProductEggSizeMappings.Select(x => x.EggSize);

            // A null supply list counts as empty. The query is deferred and is enumerated again by
            // each Count and by the loop below.
            var activeProductionRunSupplies = (productionRunModel.ProductionRunSupplies ?? new())
                .Where(s => s.ProductionRunSupplyStatus.Code == "active");

            Console.WriteLine($"AllocateEggInputsAsync - activeProductionRunSupplies.Count: {activeProductionRunSupplies.Count()}");

            // The filter here uses the same two tests as the loop, tracks in the zones and
            // accumulator infeed. So every supply counted in the divisor gets exactly one share
            // per egg size, and no share goes to a supply that was not counted.
            rawEggDiv += activeProductionRunSupplies.Count(s =>
                s.Tracks.Intersect(zones).Any() && s.InfeedTypeCode == InfeedTypeCode.Accumulator);

            using (var enumerator = activeProductionRunSupplies.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var productionRunSupply = enumerator.Current;

                    Console.WriteLine($"AllocateEggInputsAsync - productionRunSupply.Tracks: {string.Join(", ", productionRunSupply.Tracks)}");

                    // Check if the current track is in the allowed lane zone
                    if (!productionRunSupply.Tracks.Intersect(zones).Any())
                    {
                        continue;
                    }

                    // Only accumulator infeeds are allocated here. Active supplies of any other
                    // infeed type in the zones are passed over without changing the divisor.
                    if (productionRunSupply.InfeedTypeCode == InfeedTypeCode.Accumulator)
                    {
                        // The pavilion supplies both the allocation's origin location and the
                        // producer code on the new lot.
                        if (productionRunSupply.Pavillion == null)
                            throw new Exception("Pavillion is required for Accumulator infeed type.");

                        // Finds the active grade A raw egg product for the supply's egg production
                        // system. Calling .Value on an empty EggProductionSystemId throws
                        // InvalidOperationException.
                        var products = await _productService.GetAllAsync(
                            filter: new ProductFilter
                            {
                                IsActive = true,
                                ProductTypeIds = new List<Guid>(1){ ProductType.RawEggId },
                                EggProductionSystemIds = new List<Guid>(1){ productionRunSupply.EggProductionSystemId!.Value },
                                EggGradeId = EggGrade.AId
                            },
                            includes: ProductUtil.MinimalIncludes
                        );

                        // Zero or several matching grade A raw egg products make the choice
                        // ambiguous, so the allocation stops instead of picking one.
                        if (products.Count() != 1)
                        {
                            throw new Exception("There should be exactly one product for the given EggProductionSystem and ProductType.");
                        }

                        // The lot type is looked up again for each accumulator supply, and a
                        // missing lot type stops the whole allocation.
                        LotType? hatcheryLotType = await _lotTypeService.FindByIdAsync(LotType.RawEggId);
                        if (hatcheryLotType == null)
                            throw new Exception("Hatchery Lot Type not found.");

                        Product product = products.First();

                        // Create lot for incoming hatchery egg
                        Lot lot = LotUtil.CreateHatcheryLot(
                            hatcheryLotType,
                            productionBatchDocument.Series,
                            product,
                            DateTime.Today,
                            productionRunSupply.EggProductionSystem!,
                            productionRunSupply.Pavillion.EggProducerCode
                        );

                        // An existing allocation is matched by the lot's lay date, egg production
                        // system and producer code, not by lot Id. So a lot built on an earlier
                        // call with the same values is reused, and the lot object just built is
                        // ignored.
                        foreach (var eggSize in eggSizes)
                        {
                            // Find existing allocation on this eggInputComponentLine            
                            var componentAllocation = eggInputComponentLine.DocumentLineAllocations
                                .FirstOrDefault(dla => dla.Lot != null &&
                                    dla.Lot!.LayDate == lot.LayDate &&
                                    dla.Lot!.EggProductionSystemId == lot.EggProductionSystem!.Id &&
                                    dla.Lot!.EggProducerCode == lot.EggProducerCode &&
                                    dla.ProductId == product.Id &&
                                    dla.OriginLocationId == productionRunSupply.Pavillion.Id &&
                                    dla.ProductionBatch!.Id == currentProductionBatch.Id &&
                                    dla.EggSizeId == eggSize.Id && dla.OutputLotId == productionLot.Id
                                );

                            // A new allocation starts at zero in the base unit with factor 1, so
                            // the increment below is the same for new and existing allocations.
                            if (componentAllocation == null)
                            {
                                // Create a new allocation linking the supply lot to the component line
                                componentAllocation = new DocumentLineAllocationModel(new DocumentLineAllocation
                                {
                                    DocumentId = productionBatchDocument.Id!.Value,
                                    DocumentLineId = eggInputComponentLine.Id,
                                    Product = product,
                                    ProductId = product.Id,
                                    UOMId = UOM.BaseUnitId,
                                    UOM = baseUnitUom,
                                    UOMFactor = decimal.One,
                                    Quantity = decimal.Zero,
                                    Lot = lot,
                                    LotId = lot?.Id,
                                    OriginLocation = productionRunSupply.Pavillion,
                                    DestinationLocation = productionLocation,
                                    ProductionBatch = currentProductionBatch.GetEntity(),
                                    EggSize = eggSize,
                                    OutputLot = productionLot,
                                    OutputLotId = productionLot.Id
                                });

                                eggInputComponentLine.DocumentLineAllocations.Add(componentAllocation);
                            }

                            // Update allocation quantity
                            componentAllocation.Quantity += (componentQuantity/rawEggDiv/eggSizes.Count());
                            // The line is recalculated after every increment, before the next egg
                            // size is looked up.
                            eggInputComponentLine.RecalculateQuantity();

                        }
                    }
                }
            }

            // Replenishments are allocated after the accumulator supplies and use the same
            // rawEggDiv, so both kinds of source receive equal shares.
            foreach (var rawEggReplenishment in rawEggReplenishments)
            {
                // A raw egg replenishment without lines cannot supply stock, so it aborts the
                // whole allocation.
                if (!rawEggReplenishment.Lines.Any()) throw new Exception("Sem abastecimento");

                // Only the first line of each replenishment is allocated. Any further lines are
                // not read.
                var rawEggReplenishmentLine = rawEggReplenishment.Lines.First();

                // The stock level gives the lot, product, handling unit and location that identify
                // this source.
                var stockLevel = rawEggReplenishmentLine.StockLevel;

                // Here the match is by exact lot Id. A null handling unit matches only an
                // allocation whose OriginHandlingUnitId is also null, because lifted equality
                // treats two nulls as equal.
                foreach (var eggSize in eggSizes)
                {
                    // Allocation correction per egg size
                    // Find existing allocation on this eggInputComponentLine            
                    var componentAllocation = eggInputComponentLine.DocumentLineAllocations
                        .FirstOrDefault(dla => dla.Lot != null &&
                            dla.Lot!.Id == stockLevel.Lot!.Id &&
                            dla.ProductId == stockLevel.Product.Id &&
                            dla.OriginHandlingUnitId == stockLevel.HandlingUnit?.Id &&
                            dla.OriginLocationId == stockLevel.Location.Id &&
                            dla.ProductionBatch!.Id == currentProductionBatch.Id &&
                            dla.EggSizeId == eggSize.Id && dla.OutputLotId == productionLot.Id
                        );

                    // Unlike the accumulator path, the origin handling unit and location are
                    // copied from the stock level, not from a pavilion.
                    if (componentAllocation == null)
                    {
                        // Create a new allocation linking the replenishment stock to the component line
                        componentAllocation = new DocumentLineAllocationModel(new DocumentLineAllocation
                        {
                            DocumentId = productionBatchDocument.Id!.Value,
                            DocumentLineId = eggInputComponentLine.Id,
                            Product = stockLevel.Product,
                            ProductId = stockLevel.Product.Id,
                            UOMId = UOM.BaseUnitId,
                            UOM = baseUnitUom,
                            UOMFactor = decimal.One,
                            Quantity = decimal.Zero,
                            Lot = stockLevel.Lot,
                            LotId = stockLevel.Lot?.Id,
                            OriginHandlingUnit = stockLevel.HandlingUnit,
                            OriginLocation = stockLevel.Location,
                            DestinationLocation = productionLocation,
                            ProductionBatch = currentProductionBatch.GetEntity(),
                            EggSize = eggSize,
                            OutputLot = productionLot,
                            OutputLotId = productionLot.Id
                        });

                        eggInputComponentLine.DocumentLineAllocations.Add(componentAllocation);
                    }

                    // Update allocation quantity
                    componentAllocation.Quantity += (componentQuantity/rawEggDiv/eggSizes.Count());
                    // Adds the same per-source, per-size share as the accumulator path. Example:
                    // 360 / 3 / 3 adds 40 to each size.
                    eggInputComponentLine.RecalculateQuantity();
                }
            }
        }

        /// <summary>
        /// Returns the component line for the product, creating one if none exists. The lookup is
        /// by product alone, so a line that already exists keeps its OrderedQuantity and the value
        /// passed in is ignored.
        /// </summary>
        private DocumentLineModel GetOrCreateComponentLine(
            DocumentModel productionBatchDocument,
            Product product,
            decimal orderedQuantity)
        {
            // Only lines of type Component are searched. A line with a null Product never matches,
            // because its Id comparison yields null.
            DocumentLineModel? componentLine = productionBatchDocument.DocumentLines
                .Where(dl => dl.DocumentLineType == DocumentLineType.Component)
                .FirstOrDefault(cl =>
                    cl.Product?.Id == product.Id
                );
            if (componentLine == null)
            {
                Console.WriteLine($"GetOrCreateComponentLine - componentLine is null");

                // The new line starts at Quantity zero. The allocations added by the callers raise
                // it through RecalculateQuantity.
                componentLine = new(new DocumentLine
                {
                    Product = product,
                    ProductId = product.Id,
                    DocumentLineType = DocumentLineType.Component,
                    OrderedQuantity = orderedQuantity,
                    Quantity = decimal.Zero,
                    DocumentId = (Guid)productionBatchDocument.Id!
                });

                // First() throws if the product's own UOM is not among the line's UOM options.
                UomOption uomOption = componentLine.UomOptions
                    .First(u => u.Uom.Id == product.UOM.Id);

                // The line's UOM is set from the product's own unit.
                // GetOrCreateComponentAllocation uses the same unit for its allocations.
                componentLine.SelectedUomOption = uomOption;

                // Add the new product component line to the document lines
                productionBatchDocument.DocumentLines.Add(componentLine);

                Console.WriteLine($"GetOrCreateComponentLine - UOMFactor: {componentLine.UOMFactor}");
            }
            return componentLine;
        }

        /// <summary>
        /// Books BOM lines whose product type is "packingmaterial" as component lines. Other BOM
        /// lines are skipped.
        /// </summary>
        private void AllocateBomPackingMaterials(
            ProductionRunProductModel productionRunProduct,
            DocumentModel productionBatchDocument,
            ProductionBatchModel currentProductionBatch,
            IEnumerable<ProductionReplenishmentModel> replenishments,
            Location productionLocation,
            decimal packagingQuantity,
            Lot productionLot)
        {
            // A missing BOM, null lines or an empty line list leave the document unchanged.
            if (productionRunProduct.BOM?.Lines == null || productionRunProduct.BOM.Lines.Count == 0)
            {
                return;
            }

            foreach (BOMLine bomLine in productionRunProduct.BOM.Lines)
            {
                Product bomProduct = bomLine.Product;
                if (bomProduct.ProductType.Code != "packingmaterial")
                {
                    continue;
                }

                // The ordered quantity covers the whole planned batch. Example: 2 per pack × 6
                // packs × 100 planned gives 1200.
                decimal orderedQuantity = bomLine.ProductQuantity * packagingQuantity * productionBatchDocument.QuantityPlanned;

                // This method and AllocatePackagingMaterials both get lines by product alone. A
                // product found in both the BOM and the packaging shares one line, and its
                // OrderedQuantity comes from whichever method created the line first.
                DocumentLineModel componentLine = GetOrCreateComponentLine(
                    productionBatchDocument,
                    bomProduct,
                    orderedQuantity);

                // The first replenishment of the same product supplies the origin handling unit
                // and lot. Without one, the allocation is made with both left null.
                ProductionReplenishmentModel? replenishment = replenishments.FirstOrDefault(r => r.Product.Id == bomProduct.Id);
                // Only the first line of the first replenishment for this product is read. A
                // replenishment with no lines behaves like no replenishment at all.
                StockLevel? stockLevel = replenishment?.Lines.FirstOrDefault()?.StockLevel;
                Console.WriteLine($"AllocateBomPackingMaterials - stockLevel: {stockLevel}");
                HandlingUnit? handlingUnit = null;
                Lot? lot = null;
                if (stockLevel != null)
                {
                    handlingUnit = stockLevel.HandlingUnit;
                    lot = stockLevel.Lot;
                }

                // With no stock level, both the handling unit and the lot are null. All such calls
                // then meet on one allocation for this output lot and batch.
                DocumentLineAllocationModel componentAllocation = GetOrCreateComponentAllocation(
                    componentLine,
                    bomProduct,
                    productionBatchDocument,
                    currentProductionBatch,
                    productionLocation,
                    handlingUnit,
                    lot,
                    productionLot);
                
                // The allocation grows by the per-unit amount only, without QuantityPlanned.
                // Example: 2 × 6 adds 12 on each call.
                componentAllocation.Quantity += bomLine.ProductQuantity * packagingQuantity;
                // The line total is refreshed after each BOM material. Each line is touched at
                // most once per BOM line entry.
                componentLine.RecalculateQuantity();
            }
        }

        /// <summary>
        /// Books packing material from the product packaging definition. Lines of any other product
        /// type are skipped.
        /// </summary>
        private void AllocatePackagingMaterials(
            ProductionRunProductModel productionRunProduct,
            DocumentModel productionBatchDocument,
            ProductionBatchModel currentProductionBatch,
            IEnumerable<ProductionReplenishmentModel> replenishments,
            Location productionLocation,
            Lot productionLot)
        {
            // A missing packaging definition, null lines or an empty list leave the document
            // unchanged.
            ProductPackaging? productPackaging = productionRunProduct.ProductPackaging;
            if (productPackaging == null ||
                productPackaging.ProductPackagingLines == null ||
                productPackaging.ProductPackagingLines.Count == 0)
            {
                return;
            }

            foreach (ProductPackagingLine productPackagingLine in productPackaging.ProductPackagingLines)
            {
                Product product = productPackagingLine.Product;
                if (product.ProductType.Code != "packingmaterial")
                {
                    continue;
                }

                // Example: 4 per package × 100 planned gives an ordered quantity of 400. The value
                // is used only if this call creates the line.
                decimal orderedQuantity = productPackagingLine.Quantity * productionBatchDocument.QuantityPlanned;

                DocumentLineModel componentLine = GetOrCreateComponentLine(
                    productionBatchDocument,
                    product,
                    orderedQuantity);

                // This follows the same replenishment lookup as the BOM path: only the first line
                // of the first replenishment with this product is used.
                ProductionReplenishmentModel? replenishment = replenishments.FirstOrDefault(r => r.Product.Id == product.Id);
                StockLevel? stockLevel = replenishment?.Lines.FirstOrDefault()?.StockLevel;
                Console.WriteLine($"AllocatePackagingMaterials - stockLevel: {stockLevel}");
                HandlingUnit? handlingUnit = null;
                Lot? lot = null;
                if (stockLevel != null)
                {
                    handlingUnit = stockLevel.HandlingUnit;
                    lot = stockLevel.Lot;
                }

                DocumentLineAllocationModel componentAllocation = GetOrCreateComponentAllocation(
                    componentLine,
                    product,
                    productionBatchDocument,
                    currentProductionBatch,
                    productionLocation,
                    handlingUnit,
                    lot,
                    productionLot);
                
                // Each call adds exactly one unit, whatever the packaging line quantity is. The
                // line quantity only feeds OrderedQuantity.
                componentAllocation.Quantity += decimal.One;
                // The line total is refreshed after each packaging material.
                componentLine.RecalculateQuantity();
            }
        }

        /// <summary>
        /// Finds the allocation with the same handling unit, lot, output lot, product and batch, or
        /// creates one. A new allocation takes the document's origin location and the product's own
        /// UOM, and First() throws if that UOM is not offered.
        /// </summary>
        private DocumentLineAllocationModel GetOrCreateComponentAllocation(
            DocumentLineModel componentLine,
            Product product,
            DocumentModel productionBatchDocument,
            ProductionBatchModel currentProductionBatch,
            Location productionLocation,
            HandlingUnit? originHandlingUnit,
            Lot? lot,
            Lot outputLot
            )
        {
            // The key leaves out egg size and origin location. Null handling unit and lot Ids
            // match allocations whose Ids are also null.
            DocumentLineAllocationModel? componentAllocation = componentLine.DocumentLineAllocations.FirstOrDefault(dla =>
                dla.OriginHandlingUnitId == originHandlingUnit?.Id &&
                dla.LotId == lot?.Id &&
                dla.OutputLotId == outputLot.Id &&
                dla.ProductId == product.Id &&
                dla.ProductionBatch!.Id == currentProductionBatch.Id
            );
            
            if (componentAllocation == null)
            {
                // Only OriginHandlingUnitId is set, not the handling unit object. The origin
                // location is the document's, not the stock level's, unlike the egg allocations.
                componentAllocation = new(new DocumentLineAllocation
                {
                    DocumentId = (Guid)productionBatchDocument.Id!,
                    DocumentLineId = componentLine.Id,
                    Product = product,
                    ProductId = product.Id,
                    Quantity = decimal.Zero,
                    OriginHandlingUnitId = originHandlingUnit?.Id,
                    Lot = lot,
                    LotId = lot?.Id,
                    OutputLot = outputLot,
                    OutputLotId = outputLot.Id,
                    OriginLocation = productionBatchDocument.OriginLocation,
                    DestinationLocation = productionLocation,

                    ProductionBatch = currentProductionBatch.GetEntity()
                });

                UomOption uom = componentAllocation.UomOptions.First(u => u.Uom.Id == product.UOM.Id);

                componentAllocation.SelectedUomOption = uom;

                // Adding the allocation to the line here lets the next call with the same key find
                // it and add to it, instead of creating another.
                componentLine.DocumentLineAllocations.Add(componentAllocation);
            }
            return componentAllocation;
        }
    }
}
