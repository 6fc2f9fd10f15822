/*
 * Drives the database-backed production run service's box allocation on a test database seeded
 * with one raw egg product per production system, and checks the document it books. Each
 * AllocateBox call passes the same document, batch and replenishments, so the first test's second
 * call adds to the first. The failure test walks through inputs the service refuses, restoring the
 * run product's lanes between cases.
 */
using Shared.Common.Entities;
using Shared.Common.Enums;
using Shared.Common.Models;
using Shared.DB.Services;
using Shared.Events;

namespace Tests;

public class ProductionRunServiceTests : IDisposable
{
    private readonly TestDatabase _database = new();
    private readonly DBProductionRunService _service;
    private readonly EggProductionSystem _freeRange;
    private readonly EggProductionSystem _barn;

    /// <summary>
    /// Track 1 feeds lanes 1 and 2, track 2 lanes 3 and 4, track 3 lanes 5 and 6; with the run
    /// product reading lanes 2 and 3, track 3 is left out.
    /// </summary>
    private readonly EggGrader _eggGrader = new() { TrackLaneMappings = { [1] = [1, 2], [2] = [3, 4], [3] = [5, 6] } };
    private readonly ProductionRunProductModel _runProduct = new() { Lanes = [2, 3] };
    private readonly DocumentModel _document = new(new Document { Id = Guid.NewGuid(), QuantityPlanned = 100, Series = new Series { Code = "25" } });
    private readonly ProductionBatchModel _batch = new(new ProductionBatch { Id = Guid.NewGuid() });
    private readonly Location _productionLocation = new() { Id = Guid.NewGuid(), Name = "Classificadora" };
    private readonly Lot _outputLot;
    private readonly List<ProductionReplenishmentModel> _replenishments = new();
    private readonly ProductionRunSupplyStatus _active = new() { Code = "active" };

    public ProductionRunServiceTests()
    {
        var events = new EntityEventStore();
        _service = new DBProductionRunService(_database.ContextFactory, events,
            new DBProductService(_database.ContextFactory, events),
            new DBLotTypeService(_database.ContextFactory, events),
            new DBUOMService(_database.ContextFactory, events));

        // Each system gets one raw egg product linked by its id; the service refuses a supply
        // whose system has none or several.
        _freeRange = _database.Add(new EggProductionSystem { Code = 1, Name = "Ar livre" });
        _barn = _database.Add(new EggProductionSystem { Code = 2, Name = "Solo" });
        foreach (var system in new[] { _freeRange, _barn })
        {
            var product = TestDatabase.NewProduct($"Ovo cru {system.Code}");
            product.EggProductionSystemId = system.Id;
            _database.Add(product);
        }

        var unit = new UOM { Id = UOM.BaseUnitId, Name = "Un" };
        // The output product's two egg sizes split each source's share in two, so each source
        // gives two allocations.
        var outputProduct = new Product
        {
            Name = "Ovos M/L 6",
            UOM = unit,
            ProductEggSizeMappings = { new() { EggSize = new EggSize { Id = Guid.NewGuid(), Code = "M" } }, new() { EggSize = new EggSize { Id = Guid.NewGuid(), Code = "L" } } }
        };
        _outputLot = new Lot { Id = Guid.NewGuid(), Product = outputProduct };

        var packingMaterial = new ProductType { Code = "packingmaterial" };
        // One BOM line at 2 and one packaging line at 1, both packing material, each booked as its
        // own document line.
        _runProduct.BOM = new BOM { Lines = { new BOMLine { Product = new Product { Id = Guid.NewGuid(), UOM = unit, ProductType = packingMaterial }, ProductQuantity = 2 } } };
        _runProduct.ProductPackaging = new ProductPackaging { ProductPackagingLines = { new ProductPackagingLine { Product = new Product { Id = Guid.NewGuid(), UOM = unit, ProductType = packingMaterial }, Quantity = 1 } } };

        var rawEgg = new Product { Id = Guid.NewGuid(), ProductType = new ProductType { Code = "rawegg" } };
        // A single replenishment line of raw egg counts as a source beside the run's supplies;
        // clearing it leaves nothing to allocate from.
        _replenishments.Add(new ProductionReplenishmentModel
        {
            Product = rawEgg,
            Lines = { new() { StockLevel = new StockLevel { Product = rawEgg, Lot = new Lot { Id = Guid.NewGuid() }, HandlingUnit = new HandlingUnit { Id = Guid.NewGuid() }, Location = new Location { Id = Guid.NewGuid() } } } }
        });
    }

    private ProductionRunModel Run(params ProductionRunSupply[] supplies) =>
        new(new ProductionRun { EggGrader = _eggGrader, ProductionRunSupplies = supplies.ToList() });

    /// <summary>
    /// Each accumulator supply gets a fresh pavilion carrying the producer code, which the
    /// allocated lots carry over.
    /// </summary>
    private ProductionRunSupply Accumulator(int track, EggProductionSystem system, string producerCode) => new()
    {
        ProductionRunSupplyStatus = _active,
        Tracks = [track],
        InfeedTypeCode = InfeedTypeCode.Accumulator,
        Pavillion = new Location { Id = Guid.NewGuid(), EggProducerCode = producerCode },
        EggProductionSystemId = system.Id,
        EggProductionSystem = system
    };

    private Task<DocumentModel> AllocateBox(ProductionRunModel run) =>
        _service.AllocateBoxAsync(run, _runProduct, _document, _batch, _replenishments, _productionLocation, _outputLot, 12, 6);

    [Fact]
    public async Task AllocateBox_SharesTheEggsEquallyAndBooksPackingMaterial()
    {
        var run = Run(Accumulator(1, _freeRange, "1PT1234567"), Accumulator(2, _barn, "2PT7654321"),
            Accumulator(3, _barn, "2PT0000001"));

        // The second call books into the same document, doubling every total.
        await AllocateBox(run);
        DocumentModel document = await AllocateBox(run);

        // Two supplies in the zones and one replenishment, each in two sizes: six allocations
        // of 12 / 3 / 2 eggs per box, and the supply of track 3 is outside the zones.
        DocumentLineModel eggLine = document.DocumentLines.Single(x => x.Product == null);
        // Two boxes double the 2 eggs per allocation to 4, and six allocations make 24.
        Assert.Equal(6, eggLine.DocumentLineAllocations.Count);
        Assert.All(eggLine.DocumentLineAllocations, x => Assert.Equal(4m, x.Quantity));
        Assert.Equal(24m, eggLine.Quantity);
        Assert.Equal(UOM.BaseUnitId, eggLine.UOM!.Id);
        // Track 1's supply yields one allocation per size.
        Assert.Equal(2, eggLine.DocumentLineAllocations.Count(x => x.Lot!.EggProducerCode == "1PT1234567"));

        DocumentLineModel bomLine = document.DocumentLines.Single(x => x.Product == _runProduct.BOM!.Lines[0].Product);
        Assert.Equal(1200m, bomLine.OrderedQuantity);
        // The BOM line books the same 24 as the egg line against an ordered 1200.
        Assert.Equal(24m, Assert.Single(bomLine.DocumentLineAllocations).Quantity);

        DocumentLineModel packagingLine = document.DocumentLines.Single(x => x.Product == _runProduct.ProductPackaging!.ProductPackagingLines[0].Product);
        // Ordered 100 matches the planned quantity at 1 per box; 2 booked is one per AllocateBox
        // call.
        Assert.Equal(100m, packagingLine.OrderedQuantity);
        Assert.Equal(2m, packagingLine.Quantity);
    }

    [Fact]
    public async Task AllocateBox_StopsOnWhatItCannotAllocate()
    {
        // A bare run is refused with an ArgumentException.
        await Assert.ThrowsAsync<ArgumentException>(() => AllocateBox(new ProductionRunModel(new ProductionRun())));

        _runProduct.Lanes = [9];
        // No track feeds lane 9, so nothing can be allocated; ThrowsAsync demands the exact type,
        // so these failures throw plain Exception.
        await Assert.ThrowsAsync<Exception>(() => AllocateBox(Run(Accumulator(1, _freeRange, "1PT1234567"))));
        // Restores a lane fed by track 1 for the remaining cases.
        _runProduct.Lanes = [2];

        // No grade A raw egg product of the organic system, then two of the barn system.
        var organic = _database.Add(new EggProductionSystem { Code = 0, Name = "Biológico" });
        var error = await Assert.ThrowsAsync<Exception>(() => AllocateBox(Run(Accumulator(1, organic, "0PT1234567"))));
        Assert.StartsWith("There should be exactly one product", error.Message);
        var twin = TestDatabase.NewProduct("Outro ovo cru 2");
        twin.EggProductionSystemId = _barn.Id;
        _database.Add(twin);
        // With a second barn raw egg product the lookup is no longer unique.
        await Assert.ThrowsAsync<Exception>(() => AllocateBox(Run(Accumulator(1, _barn, "2PT7654321"))));

        // With no replenishment line and no supplies there is no source at all, which yields the
        // message asserted below.
        _replenishments[0].Lines.Clear();
        error = await Assert.ThrowsAsync<Exception>(() => AllocateBox(Run()));
        Assert.Equal("Sem abastecimento", error.Message);
    }

    public void Dispose() => _database.Dispose();
}
