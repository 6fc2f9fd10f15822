/*
 * Drives the allocation detail dialog through bUnit and MudBlazor for a receipt, a new producer
 * code and a delivery. Open renders the dialog providers and shows the dialog with the document, a
 * line for the allocation's product, the allocation and a barcode processor. It also captures the
 * handler the dialog registers for text input, so a test can feed it scanned text. Each test edits
 * the dialog through its inputs and buttons and reads refusals from the snackbar provider's
 * markup. It then checks that the dialog result stays pending after a refusal and carries the same
 * allocation object once accepted.
 */
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using Server.Client.Dialogs;
using Shared.Client.Services;
using Shared.Common.Entities;
using Shared.Common.Enums;
using Shared.Common.ValueObjects;

namespace Tests;

public class DocumentLineAllocationDetailDialogTests : IAsyncLifetime
{
    private readonly ScreenTestContext _context = new();
    private readonly UOM _unit = new() { Id = UOM.BaseUnitId, Name = "Un" };
    /// <summary>
    /// This is set when the dialog registers its text input handler, and calling it feeds the
    /// dialog text as a scanner would.
    /// </summary>
    private Func<string, Task>? _scan;

    /// <summary>
    /// Returns the rendered provider and the dialog reference. The reference's Result completes
    /// only when the dialog closes.
    /// </summary>
    private async Task<(IRenderedComponent<MudDialogProvider>, IDialogReference)> Open(Document document, DocumentLineAllocation allocation)
    {
        var provider = _context.RenderProviders();
        // The line is built on the spot from the allocation's product and the base unit, and the
        // dialog gets an empty handling unit list.
        var parameters = new DialogParameters<DocumentLineAllocationDetailDialog>
        {
            { x => x.Document, document },
            { x => x.DocumentLine, new DocumentLine { Product = allocation.Product, UOM = _unit } },
            { x => x.DocumentLineAllocation, allocation },
            { x => x.HandlingUnits, new List<HandlingUnit>() },
            { x => x.BarcodeProcessor, _context.Get<BarcodeProcessor>() },
            { x => x.RegisterTextInputHandler, handler => _scan = handler }
        };
        // ShowAsync runs inside InvokeAsync so it executes on the renderer's dispatcher.
        var reference = await provider.InvokeAsync(() => _context.Get<IDialogService>().ShowAsync<DocumentLineAllocationDetailDialog>(null, parameters));
        return (provider, reference);
    }

    // Awaited, so that the dialog has taken the event before the test reads what it changed.
    private static Task TypeQuantity(IRenderedComponent<MudDialogProvider> provider, decimal quantity) =>
        provider.FindComponents<MudNumericField<decimal>>().Single().Find("input").InputAsync(new ChangeEventArgs { Value = quantity.ToString() });

    /// <summary>
    /// Single throws unless exactly one Confirmar button is rendered, so a second confirm button
    /// fails the test.
    /// </summary>
    private static Task Confirm(IRenderedComponent<MudDialogProvider> provider) =>
        provider.FindAll("button").Single(x => x.TextContent == "Confirmar").ClickAsync(new MouseEventArgs());

    [Fact]
    public async Task Receipt_TakesAQuantityAndAScannedLabel()
    {
        // A raw-egg product tracked by lot, in the base unit.
        var product = new Product
        {
            Id = Guid.NewGuid(),
            Name = "Ovos Crus",
            UOM = _unit,
            ProductType = new ProductType { Code = "rawegg" },
            StockTrackingType = new StockTrackingType { Code = "lot" },
            EggProductionSystem = new EggProductionSystem { Code = 1 }
        };
        // The supplier already has a laying house with the lot's producer code.
        var document = new Document
        {
            DocumentType = new DocumentType { OperationType = OperationType.Incoming },
            Supplier = new Supplier { SupplierLayingHouses = { new() { EggProducerCode = "1PT1234567" } } }
        };
        // The producer code and lay date are required and the best-before date is optional. The
        // lot below already fills both required attributes.
        var lotType = new LotType
        {
            EggProducerCodeRequirement = PropertyRequirement.Required,
            LayDateRequirement = PropertyRequirement.Required,
            BestBeforeDateRequirement = PropertyRequirement.Optional
        };
        var allocation = new DocumentLineAllocation
        {
            Product = product,
            UOM = _unit,
            Lot = new Lot { LotType = lotType, EggProducerCode = "1PT1234567", LayDate = new DateTime(2025, 6, 1) }
        };
        var (provider, reference) = await Open(document, allocation);

        // The scanned label sets the quantity, the supplier lot code and the best-before date on
        // the allocation, as the following assertions check.
        await provider.InvokeAsync(() => _scan!("]C101056012345678901525063010QV-42\u001d3712"));
        Assert.Equal(12m, allocation.Quantity);
        Assert.Equal("QV-42", allocation.Lot.SupplierLotCode);
        Assert.Equal(new DateTime(2025, 6, 30), allocation.Lot.BestBeforeDate);

        // A quantity of zero is refused with a snackbar message, and the dialog stays open.
        await TypeQuantity(provider, 0);
        await Confirm(provider);
        provider.WaitForAssertion(() => Assert.Contains("Quantidade inválida ou vazia", _context.Bunit.Render<MudSnackbarProvider>().Markup));
        Assert.False(reference.Result.IsCompleted);

        // Typing 10 replaces the scanned 12. The dialog then closes with the allocation object
        // itself as its data.
        await TypeQuantity(provider, 10);
        await Confirm(provider);
        // The wait is bounded, so a dialog that never closes fails the test instead of hanging it.
        var result = await reference.Result.WaitAsync(TimeSpan.FromSeconds(30));
        Assert.Same(allocation, result!.Data);
        Assert.Equal(10m, allocation.Quantity);
    }

    [Fact]
    public async Task NewProducerCode_IsCheckedAndStoredOnTheSupplier()
    {
        // The supplier is stored in the database with no laying houses, so the new code has to
        // create one.
        var supplier = _context.Database.Add(new Supplier { Name = "Quinta do Vale" });
        var product = new Product
        {
            Name = "Ovos Crus",
            ProductType = new ProductType { Code = "rawegg" },
            StockTrackingType = new StockTrackingType { Code = "lot" },
            EggProductionSystem = new EggProductionSystem { Code = 1, Name = "Ar livre" }
        };
        var document = new Document { DocumentType = new DocumentType { OperationType = OperationType.Incoming }, Supplier = supplier };
        // This lot type requires only the producer code, and the lot has none yet.
        var lot = new Lot { LotType = new LotType { EggProducerCodeRequirement = PropertyRequirement.Required } };
        var (provider, _) = await Open(document, new DocumentLineAllocation { Product = product, UOM = _unit, Lot = lot });

        // The first button with the plus icon opens a second dialog. Its input is found in the
        // last dialog container.
        provider.FindAll("button").First(x => x.InnerHtml.Contains("fa-plus")).Click();
        var code = provider.WaitForElement(".mud-dialog-container:last-child input");
        // This code is refused while the product's production system has code 1.
        await code.InputAsync(new ChangeEventArgs { Value = "2PT1234567" });
        await provider.FindAll("button").Last(x => x.TextContent == "Confirmar").ClickAsync(new MouseEventArgs());
        provider.WaitForAssertion(() => Assert.Contains("Código de produtor inválido", _context.Bunit.Render<MudSnackbarProvider>().Markup));

        // The code is typed in lower case, and the stored code comes back upper-cased.
        await provider.Find(".mud-dialog-container:last-child input").InputAsync(new ChangeEventArgs { Value = "1pt7654321" });
        await provider.FindAll("button").Last(x => x.TextContent == "Confirmar").ClickAsync(new MouseEventArgs());
        // Once accepted, the code goes on the lot and on the document's supplier as its only
        // laying house.
        provider.WaitForAssertion(() => Assert.Equal("1PT7654321", lot.EggProducerCode));
        Assert.Equal("1PT7654321", Assert.Single(document.Supplier.SupplierLayingHouses).EggProducerCode);
        // Reading the supplier back through the service, with its laying houses included, shows
        // the laying house reached the database.
        var stored = await _context.Get<Shared.Interfaces.ISupplierService>().FindByIdAsync(supplier.Id!.Value, Shared.Util.SupplierUtil.Includes);
        Assert.Equal("1PT7654321", Assert.Single(stored!.SupplierLayingHouses).EggProducerCode);
    }

    [Fact]
    public async Task Delivery_TakesAStockLevelAndRefusesMoreThanItsLotHasAvailable()
    {
        var product = _context.Database.Add(TestDatabase.NewProduct("Ovos M"));
        // The stored type id is cleared, and the product is linked to a new packaged-egg type
        // object instead.
        product.ProductTypeId = null;
        product.ProductType = new ProductType { Code = "packagedegg" };
        product.StockTrackingType = new StockTrackingType { Code = "lot" };
        var warehouse = _context.Database.Add(new Location { Name = "Armazém" });
        var pallet = _context.Database.Add(new HandlingUnit { HandlingUnitIdentifier = "P1" });
        var lot = _context.Database.Add(new Lot { Code = "L1", ProductId = product.Id });
        var packaging = _context.Database.Add(new ProductPackaging { Name = "Caixa 6" });
        // The quantity is 10 but only 4 are available, on the pallet in the warehouse with lot L1
        // and a packaging.
        _context.Database.Add(new StockLevel
        {
            ProductId = product.Id, LocationId = warehouse.Id, HandlingUnitId = pallet.Id, LotId = lot.Id,
            ProductPackagingId = packaging.Id, UOMId = UOM.BaseUnitId, Quantity = 10, Available = 4
        });
        // The document is outgoing from the warehouse, where the stock level sits.
        var document = new Document { DocumentType = new DocumentType { OperationType = OperationType.Outgoing }, OriginLocation = warehouse };
        var allocation = new DocumentLineAllocation { Product = product, ProductId = product.Id, UOM = _unit };
        var (provider, reference) = await Open(document, allocation);

        // Picking the stock level takes its whole pallet.
        provider.Find(".cursor-pointer").Click();
        provider.WaitForElement("tbody tr").Click();
        // Picking takes the row's full quantity of 10, not the 4 available. It also copies the
        // location, lot, packaging and pallet.
        provider.WaitForAssertion(() => Assert.Equal(10m, allocation.Quantity));
        Assert.Equal(warehouse.Id, allocation.OriginLocation!.Id);
        Assert.Equal("L1", allocation.Lot!.Code);
        Assert.Equal("Caixa 6", allocation.ProductPackaging!.Name);
        Assert.Equal(pallet.Id, allocation.OriginHandlingUnitId);
        Assert.Equal(pallet.Id, allocation.DestinationHandlingUnit!.Id);

        // Part of the pallet leaves the destination open; all of it makes the pallet its own destination again.
        await TypeQuantity(provider, 5);
        Assert.Null(allocation.DestinationHandlingUnit);
        await TypeQuantity(provider, 10);
        // The origin stays the pallet throughout these edits.
        Assert.Equal(pallet.Id, allocation.OriginHandlingUnit!.Id);
        Assert.Equal(pallet.Id, allocation.DestinationHandlingUnit!.Id);

        // Only 4 of the lot are available.
        await Confirm(provider);
        // 10 exceeds the 4 available, so confirming is refused and the dialog stays open.
        provider.WaitForAssertion(() => Assert.Contains("Não existe quantidade suficiente em stock", _context.Bunit.Render<MudSnackbarProvider>().Markup));
        Assert.False(reference.Result.IsCompleted);

        // 4 equals what is available, so this quantity is accepted.
        await TypeQuantity(provider, 4);
        await Confirm(provider);
        Assert.Same(allocation, (await reference.Result.WaitAsync(TimeSpan.FromSeconds(30)))!.Data);
    }

    public Task InitializeAsync() => Task.CompletedTask;

    /// <summary>
    /// Disposing the shared context releases the renderer and the database it holds.
    /// </summary>
    public async Task DisposeAsync() => await _context.DisposeAsync();
}
