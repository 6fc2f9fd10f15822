/*
 * Checks the filters of the product, inventory, document type and terminal printer services
 * against a test database. Each test seeds rows through TestDatabase and builds a service on its
 * context factory and an event store. It then compares what the service returns for several
 * filters, each changing one condition, so every condition is exercised alone. The database is
 * disposed after each test.
 */
using Shared.Common.Entities;
using Shared.Common.Filters;
using Shared.Common.ValueObjects;
using Shared.DB.Services;
using Shared.Events;

namespace Tests;

public class DBServiceFilterTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test starts with its own database.
    /// </summary>
    private readonly TestDatabase _database = new();
    private readonly EntityEventStore _events = new();

    [Fact]
    public async Task ProductFilter_AppliesEachCondition()
    {
        // Only the first product gets this production system, so a filter on the system keeps that
        // product alone.
        var system = _database.Add(new EggProductionSystem { Code = 1 });
        var freeRange = TestDatabase.NewProduct("Ar livre A");
        freeRange.EggProductionSystemId = system.Id;
        _database.Add(freeRange);
        var inactive = TestDatabase.NewProduct("Inativo");
        inactive.IsActive = false;
        _database.Add(inactive);
        // This product's grade is cleared, so the grade filter below drops it. The expectations
        // take the other products to carry grade A.
        var gradeB = TestDatabase.NewProduct("Classe B");
        gradeB.EggGradeId = null;
        _database.Add(gradeB);
        var service = new DBProductService(_database.ContextFactory, _events);

        // The names are sorted so the assertions do not depend on row order.
        async Task<string[]> Names(ProductFilter filter) =>
            (await service.GetAllAsync(filter, [])).Select(x => x.Name).Order().ToArray();

        // An empty filter keeps all three products, including the inactive one.
        Assert.Equal(["Ar livre A", "Classe B", "Inativo"], await Names(new ProductFilter()));
        Assert.Equal(["Ar livre A", "Classe B"], await Names(new ProductFilter { IsActive = true }));
        Assert.Equal(["Ar livre A"], await Names(new ProductFilter { EggProductionSystemIds = [system.Id!.Value] }));
        Assert.Equal(["Ar livre A", "Inativo"], await Names(new ProductFilter { EggGradeId = EggGrade.AId }));
        // An id that no product has gives an empty result rather than an ignored condition.
        Assert.Empty(await Names(new ProductFilter { ProductTypeIds = [Guid.NewGuid()] }));
    }

    [Fact]
    public async Task InventoryFilter_AppliesEachConditionAndOnlyAvailable()
    {
        var product = _database.Add(TestDatabase.NewProduct("Ovos"));
        var other = _database.Add(TestDatabase.NewProduct("Outros"));
        var warehouse = _database.Add(new Location { Name = "Armazém" });
        var dock = _database.Add(new Location { Name = "Cais" });
        var pallet = _database.Add(new HandlingUnit { HandlingUnitIdentifier = "P1" });
        // There are three rows. The product's pallet row in the warehouse has 10 available, the
        // product's dock row has none available, and the other product's warehouse row has 7.
        _database.Add(new StockLevel { ProductId = product.Id, LocationId = warehouse.Id, HandlingUnitId = pallet.Id, Quantity = 10, Available = 10 });
        _database.Add(new StockLevel { ProductId = product.Id, LocationId = dock.Id, Quantity = 5, Available = 0 });
        _database.Add(new StockLevel { ProductId = other.Id, LocationId = warehouse.Id, Quantity = 7, Available = 7 });
        var service = new DBInventoryService(_database.ContextFactory, _events);

        Assert.Equal(3, (await service.GetStockLevelsAsync(new InventoryFilter(), false)).Count);
        Assert.Equal(2, (await service.GetStockLevelsAsync(new InventoryFilter { ProductIds = [product.Id!.Value] }, false)).Count);
        // Only the pallet row of this product has Available above zero. Its handling unit and
        // product come loaded through the service's includes.
        var available = Assert.Single(await service.GetStockLevelsAsync(new InventoryFilter { ProductIds = [product.Id!.Value] }, true));
        Assert.Equal("P1", available.HandlingUnit!.HandlingUnitIdentifier);
        Assert.Equal("Ovos", available.Product.Name);
        // Both products have a row in the warehouse, which gives two rows.
        Assert.Equal(2, (await service.GetStockLevelsAsync(new InventoryFilter { LocationIds = [warehouse.Id!.Value] }, false)).Count);
        // Only the first stock level sits on the pallet.
        Assert.Single(await service.GetStockLevelsAsync(new InventoryFilter { HandlingUnitId = pallet.Id }, false));
    }

    [Fact]
    public async Task DocumentTypesAndPrinters_KeepWhatTheirFlagAsks()
    {
        // This type leaves IsActive at its default, which the active filter below counts as
        // active.
        _database.Add(new DocumentType { Description = "Receção", OperationType = OperationType.Incoming });
        _database.Add(new DocumentType { Description = "Antiga", IsActive = false, OperationType = OperationType.Outgoing });
        var terminal = _database.Add(new Terminal { Code = "T1", Name = "Terminal 1" });
        _database.Add(new TerminalPrinter { TerminalId = terminal.Id, Name = "Zebra" });
        _database.Add(new TerminalPrinter { TerminalId = terminal.Id, Name = "Avariada", IsActive = false });

        var documentTypes = new DBDocumentTypeService(_database.ContextFactory, _events);
        var active = Assert.Single(await documentTypes.GetAllAsync(new DocumentTypeFilter { IsActive = true }));
        // The stored code is read back as a new record, which equals the static Incoming instance
        // by value.
        Assert.Equal(OperationType.Incoming, active.OperationType);
        Assert.Equal(2, (await documentTypes.GetAllAsync(new DocumentTypeFilter())).Count);

        var printers = new DBTerminalPrinterService(_database.ContextFactory, _events);
        // Without inactive printers only one remains. Its Terminal is loaded because that path is
        // passed as an include.
        var printer = Assert.Single(await printers.GetAllAsync([nameof(TerminalPrinter.Terminal)], false));
        Assert.Equal("Terminal 1", printer.Terminal!.Name);
        // Including inactive printers, with no navigations, returns both.
        Assert.Equal(2, (await printers.GetAllAsync([], true)).Count);
    }

    public void Dispose() => _database.Dispose();
}
