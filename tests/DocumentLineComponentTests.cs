/*
 * Renders the document line component with bUnit and checks its colours, lot codes, buttons,
 * allocation deletion and quantity actions. The constructor builds a line ordered at 10 with
 * allocations of 3 and 4. Every render reads and writes that one model, so a change made in one
 * step shows in later renders and in the line totals. The nested subclass exposes the protected
 * quantity actions so they can be called directly.
 */
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using Server.Client.Components;
using Shared.Common.Entities;
using Shared.Common.Models;
using Shared.Common.ValueObjects;

namespace Tests;

public class DocumentLineComponentTests : IAsyncLifetime
{
    /// <summary>
    /// xUnit builds a new instance per test, so each test gets its own bUnit context, database and
    /// line.
    /// </summary>
    private readonly ScreenTestContext _context = new();
    private readonly DocumentLineModel _line;

    public DocumentLineComponentTests()
    {
        var unit = new UOM { Id = UOM.BaseUnitId, Name = "Un" };
        var product = new Product
        {
            Name = "Ovos M",
            UOM = unit,
            ProductType = new ProductType { Code = "packagedegg" },
            StockTrackingType = new StockTrackingType { Code = "lot" }
        };
        _line = new DocumentLineModel(new DocumentLine
        {
            Product = product,
            UOM = unit,
            OrderedQuantity = 10,
            DocumentLineAllocations =
            {
                new() { Product = product, UOM = unit, Quantity = 3, Lot = new Lot { Code = "L1", SupplierLotCode = "QV-1" }, DestinationHandlingUnit = new HandlingUnit { HandlingUnitIdentifier = "P1" } },
                new() { Product = product, UOM = unit, Quantity = 4 }
            }
        });
        // Sums the allocations into the line quantity, 3 + 4 = 7.
        _line.RecalculateQuantity();
    }

    /// <summary>
    /// Every render binds the same _line, so changes made between renders show in the next one.
    /// </summary>
    private IRenderedComponent<T> Render<T>(OperationType operationType, bool isViewMode = false, Action<DocumentLineModel>? deleted = null)
        where T : DocumentLineComponent => _context.Bunit.Render<T>(parameters => parameters
            .Add(x => x.OperationType, operationType)
            .Add(x => x.DocumentLine, _line)
            .Add(x => x.IsViewMode, isViewMode)
            .Add(x => x.OnDocumentLineAllocationDeleted, deleted!)
            .Add(x => x.OnAddDocumentLineAllocationClick, EventCallback.Factory.Create<DocumentLineModel>(this, () => { })));

    [Fact]
    public void Line_ShowsItsQuantitiesColourAndLots()
    {
        // 7 of 10 on a receipt renders in the red shade; the digit spans read the quantity, then
        // the ordered 10.
        var receipt = Render<DocumentLineComponent>(OperationType.Incoming);
        Assert.Contains($"color: {Colors.Red.Darken1}", receipt.Markup);
        Assert.Contains("QV-1", receipt.Markup);
        Assert.Contains("P1", receipt.Markup);
        Assert.Equal(["7", "10"], receipt.FindAll("p.m-0 span").Select(x => x.TextContent).Where(x => x.Any(char.IsDigit)).ToArray());

        // Raises the total to 3 + 7 = 14, past the 10 ordered; the delivery then uses the green
        // shade and the lot's own code instead of the supplier's.
        _line.DocumentLineAllocations[1].Quantity = 7;
        _line.RecalculateQuantity();
        var delivery = Render<DocumentLineComponent>(OperationType.Outgoing);
        Assert.Contains($"color: {Colors.Green.Darken1}", delivery.Markup);
        Assert.Contains("L1", delivery.Markup);
        Assert.DoesNotContain("QV-1", delivery.Markup);
    }

    [Fact]
    public void Buttons_FollowOperationTypeAndViewMode()
    {
        // Add, then duplicate, edit and delete for each allocation of a receipt.
        var receipt = Render<DocumentLineComponent>(OperationType.Incoming);
        // With the add button first, index 1 is the first allocation's duplicate, enabled, and
        // index 4 the second's, disabled.
        var buttons = receipt.FindAll("button");
        Assert.Equal(7, buttons.Count);
        Assert.False(buttons[1].HasAttribute("disabled"));
        Assert.True(buttons[4].HasAttribute("disabled"));

        // A delivery has one button fewer per allocation, and view mode renders none.
        Assert.Equal(5, Render<DocumentLineComponent>(OperationType.Outgoing).FindAll("button").Count);
        Assert.Empty(Render<DocumentLineComponent>(OperationType.Incoming, isViewMode: true).FindAll("button"));
    }

    [Fact]
    public void Delete_RemovesTheAllocationRecalculatesAndNotifies()
    {
        DocumentLineModel? notified = null;
        var component = Render<DocumentLineComponent>(OperationType.Outgoing, deleted: x => notified = x);

        // On a delivery, index 2 removes the first allocation: only the 4 remains and its P1
        // leaves the markup.
        component.FindAll("button")[2].Click();

        Assert.Same(_line, notified);
        Assert.Single(_line.DocumentLineAllocations);
        // The removal reaches the entity's list too, and the quantity drops from 7 to 4.
        Assert.Single(_line.GetEntity().DocumentLineAllocations);
        Assert.Equal(4m, _line.Quantity);
        Assert.DoesNotContain("P1", component.Markup);
    }

    [Fact]
    public void AddRemainingQuantity_FillsTheLineUp()
    {
        var component = Render<QuantityActionsComponent>(OperationType.Incoming);

        // Raises the second allocation by the shortfall, 10 − 7 = 3, from 4 to 7, so the line
        // meets its order.
        component.Instance.AddRemaining(_line.DocumentLineAllocations[1]);

        Assert.Equal(7m, _line.DocumentLineAllocations[1].Quantity);
        Assert.Equal(10m, _line.Quantity);
    }

    [Fact]
    public async Task QuantityDialog_AddsToOrSetsTheAllocation()
    {
        var provider = _context.RenderProviders();
        var component = Render<QuantityActionsComponent>(OperationType.Incoming);
        var allocation = _line.DocumentLineAllocations[1];

        async Task Enter(Func<Task> open, string quantity)
        {
            // Not awaited yet, because the action waits for the dialog to close, so the quantity
            // is typed and confirmed first; the timeout turns a dialog that never closes into a
            // failure.
            var opened = component.InvokeAsync(open);
            await provider.WaitForElement("input").InputAsync(new ChangeEventArgs { Value = quantity });
            await provider.FindAll("button").Single(x => x.TextContent == "Confirmar").ClickAsync(new MouseEventArgs());
            await opened.WaitAsync(TimeSpan.FromSeconds(30));
        }

        // Adding 2 takes the allocation from 4 to 6 and the line to 3 + 6 = 9.
        await Enter(() => component.Instance.AddCustom(allocation), "2");
        Assert.Equal((6m, 9m), (allocation.Quantity, _line.Quantity));
        await Enter(() => component.Instance.Set(allocation), "1.5");
        Assert.Equal((1.5m, 4.5m), (allocation.Quantity, _line.Quantity));
    }

    /// <summary>Reaches the component's protected quantity actions.</summary>
    public class QuantityActionsComponent : DocumentLineComponent
    {
        public void AddRemaining(DocumentLineAllocationModel allocation) => AddRemainingQuantity(allocation);
        public Task AddCustom(DocumentLineAllocationModel allocation) => AddCustomQuantity(allocation);
        public Task Set(DocumentLineAllocationModel allocation) => SetQuantity(allocation);
    }

    public Task InitializeAsync() => Task.CompletedTask;

    public async Task DisposeAsync() => await _context.DisposeAsync();
}
