/*
 * Renders TerminalSettingsDialog with bUnit on a ScreenTestContext. Each test starts with its own
 * seeded terminals, printers and document types, plus a temporary folder holding one report file
 * per label or document kind. The tests pick printers, reports and copies and read back what was
 * saved. They push connection and change events through IEntityEventStore and check the dialog's
 * reaction. They also check that a closed dialog ignores later events. Open must run first in each
 * test, because it shows the dialog and waits until it has loaded.
 */
using Bunit;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.EntityFrameworkCore;
using MudBlazor;
using Server.Client.Components;
using Server.Client.Dialogs;
using Shared.Common.Entities;
using Shared.Common.ValueObjects;
using Shared.Data.DbContexts;
using Shared.Events;
using Shared.Events.Interfaces;

namespace Tests;

public class TerminalSettingsDialogTests : IAsyncLifetime
{
    /// <summary>
    /// Static, so every test in the class uses the same folder path. The constructor creates it
    /// again and DisposeAsync deletes it for each test.
    /// </summary>
    private static readonly string ReportsFolder = Path.Combine(Path.GetTempPath(), $"egg-erp-reports-{Guid.NewGuid():N}");
    private readonly ScreenTestContext _context = new(ReportsFolder);
    private readonly Terminal _terminal;
    private readonly Terminal _dock;
    private readonly DocumentType _receipt;

    public TerminalSettingsDialogTests()
    {
        // One subfolder per report kind with a single file. The report selects should offer only
        // the file of their own kind, for example just Palete.frx for pallet labels.
        foreach (var (type, file) in new[] { ("palletlabels", "Palete.frx"), ("packaginglabels", "Caixa.frx"), ("documents", "Guia.frx") })
        {
            Directory.CreateDirectory(Path.Combine(ReportsFolder, type));
            File.WriteAllText(Path.Combine(ReportsFolder, type, file), "<Report />");
        }

        var database = _context.Database;
        // Add saves straight away, so the returned terminal already carries its generated Id for
        // the printers and parameters below.
        _terminal = database.Add(new Terminal { Code = "T01", Name = "Receção" });
        _dock = database.Add(new Terminal { Code = "T02", Name = "Cais" });
        database.Add(new TerminalPrinter { TerminalId = _terminal.Id, Name = "Zebra" });
        database.Add(new TerminalPrinter { TerminalId = _dock.Id, Name = "Zebra Cais" });
        // Only this document type is flagged for the mobile terminal. The documents tab is
        // expected to list it and leave out Produção.
        _receipt = database.Add(new DocumentType { Description = "Receção de Ovos", IsAvailableInMobileTerminal = true, OperationType = OperationType.Incoming });
        database.Add(new DocumentType { Description = "Produção", OperationType = OperationType.Production });
    }

    private async Task<(IRenderedComponent<MudDialogProvider>, IDialogReference)> Open()
    {
        var provider = _context.RenderProviders();
        var parameters = new DialogParameters<TerminalSettingsDialog> { { x => x.TerminalId, _terminal.Id!.Value } };
        // The dialog is shown on the renderer's dispatcher. The test then waits for the label
        // tab's title, because the dialog loads its data asynchronously.
        var reference = await provider.InvokeAsync(() => _context.Get<IDialogService>().ShowAsync<TerminalSettingsDialog>(null, parameters));
        provider.WaitForAssertion(() => Assert.Contains("Impressão Etiquetas", provider.Markup));
        return (provider, reference);
    }

    /// <summary>
    /// Takes the printer object from the component's own PrintersByTerminal, so ValueChanged gets
    /// an instance the select already knows. Single throws if the name is missing or appears twice.
    /// </summary>
    private static TerminalPrinter Printer(IRenderedComponent<MudDialogProvider> provider, string name) =>
        provider.FindComponent<TerminalPrinterSelect>().Instance.PrintersByTerminal.Values.SelectMany(x => x).Single(x => x.Name == name);

    private Terminal Stored()
    {
        using AppDbContext context = _context.Database.ContextFactory.CreateDbContext();
        // A new context reads what the dialog actually saved, including the document template
        // rules, rather than any tracked copy.
        return context.Terminals.Include(x => x.TerminalDocumentTemplateRules).Single(x => x.Id == _terminal.Id);
    }

    [Fact]
    public async Task Settings_AreChosenAndStored()
    {
        var (provider, reference) = await Open();
        var printerSelects = provider.FindComponents<TerminalPrinterSelect>();
        Assert.Equal(3, printerSelects.Count);
        // Each select offers the printers of both terminals. Sorting keeps the check independent
        // of dictionary order.
        Assert.Equal(["Cais", "Receção"], printerSelects[0].Instance.PrintersByTerminal.Keys.Select(x => x.Name).Order());

        // Going by the stored values checked at the end, the first select is the pallet label
        // printer and the second is the expedition pallet label printer.
        await provider.InvokeAsync(() => printerSelects[0].Instance.ValueChanged.InvokeAsync(Printer(provider, "Zebra")));
        await provider.InvokeAsync(() => printerSelects[1].Instance.ValueChanged.InvokeAsync(Printer(provider, "Zebra Cais")));
        var reportSelects = provider.FindComponents<MudSelect<string>>();
        Assert.Equal(["Palete.frx"], reportSelects[0].FindComponents<MudSelectItem<string>>().Select(x => x.Instance.Value));
        // The third string select and the third numeric field hold the packaging label report and
        // its copy count, stored as Caixa.frx and 3.
        await provider.InvokeAsync(() => reportSelects[2].Instance.ValueChanged.InvokeAsync("Caixa.frx"));
        await provider.InvokeAsync(() => provider.FindComponents<MudNumericField<int>>()[2].Instance.ValueChanged.InvokeAsync(3));

        // One rule for each active document type of the terminal, with its printer and report.
        provider.FindAll(".mud-tab").Single(x => x.TextContent.Contains("Impressão Documentos")).Click();
        // Switching tabs replaces the three label printer selects with the single one of the
        // document rule, and this waits for that re-render.
        provider.WaitForState(() => provider.FindComponents<TerminalPrinterSelect>().Count == 1, TimeSpan.FromSeconds(5));
        Assert.Contains("Receção de Ovos", provider.Markup);
        Assert.DoesNotContain("Produção", provider.Markup);
        await provider.InvokeAsync(() => provider.FindComponent<TerminalPrinterSelect>().Instance.ValueChanged.InvokeAsync(Printer(provider, "Zebra Cais")));
        await provider.InvokeAsync(() => provider.FindComponents<MudSelect<string>>().Last().Instance.ValueChanged.InvokeAsync("Guia.frx"));

        await provider.FindAll("button").Single(x => x.TextContent == "Gravar").ClickAsync(new MouseEventArgs());
        // The timeout makes a save that never closes the dialog fail the test instead of hanging
        // it.
        await reference.Result.WaitAsync(TimeSpan.FromSeconds(30));

        Terminal stored = Stored();
        Assert.Equal((_terminal.Id, "Zebra"), (stored.PalletLabelPrinterTerminalId, stored.PalletLabelPrinter));
        Assert.Equal((_dock.Id, "Zebra Cais"), (stored.ExpPalletLabelPrinterTerminalId, stored.ExpPalletLabelPrinter));
        Assert.Equal(("Caixa.frx", 3), (stored.PackagingLabelReport, stored.PackagingLabelNumCopies));
        var rule = Assert.Single(stored.TerminalDocumentTemplateRules);
        Assert.Equal((_receipt.Id, _dock.Id, "Zebra Cais", "Guia.frx"), (rule.DocumentTypeId, rule.PrinterTerminalId, rule.Printer, rule.Report));
    }

    [Fact]
    public async Task TerminalEvents_UpdateConnectionAndPrinters()
    {
        var (provider, _) = await Open();
        var events = _context.Get<IEntityEventStore>();
        // Reads the connection flag of the dock terminal as the printer select currently holds it.
        bool Connected() => provider.FindComponent<TerminalPrinterSelect>().Instance.PrintersByTerminal.Keys.Single(x => x.Id == _dock.Id).IsConnected;

        events.Publish(new TerminalConnectedEvent(_dock));
        provider.WaitForAssertion(() => Assert.True(Connected()));
        events.Publish(new TerminalDisconnectedEvent(_dock));
        provider.WaitForAssertion(() => Assert.False(Connected()));

        // A terminal saved elsewhere, on another thread: the printers are read again and shown,
        // and a chosen printer that is no longer there is let go.
        var selects = provider.FindComponents<TerminalPrinterSelect>();
        await provider.InvokeAsync(() => selects[0].Instance.ValueChanged.InvokeAsync(Printer(provider, "Zebra")));
        await provider.InvokeAsync(() => selects[1].Instance.ValueChanged.InvokeAsync(Printer(provider, "Zebra Cais")));
        using (AppDbContext context = _context.Database.ContextFactory.CreateDbContext())
        {
            context.TerminalPrinters.Single(x => x.Name == "Zebra").Name = "Zebra 2";
            context.TerminalPrinters.Single(x => x.Name == "Zebra Cais").IsActive = false;
            context.SaveChanges();
        }
        // Publishing from a thread-pool thread checks that the dialog takes the event off the
        // renderer thread and still reloads the printers.
        await Task.Run(() => events.Publish(new EntitiesChangedEvent<Terminal, Guid>()));
        provider.WaitForAssertion(() => Assert.Contains("Zebra 2", provider.FindComponents<TerminalPrinterSelect>()[0].Markup));
        // The dock printer was deactivated, so it is no longer offered and the chosen value is
        // dropped, which makes the saved field null below.
        Assert.DoesNotContain("Zebra Cais", provider.FindComponents<TerminalPrinterSelect>()[1].Markup);

        await provider.FindAll("button").Single(x => x.TextContent == "Gravar").ClickAsync(new MouseEventArgs());
        // No dialog result is awaited here, so the test polls the database until the save shows
        // up.
        provider.WaitForAssertion(() => Assert.Equal("Zebra 2", Stored().PalletLabelPrinter));
        Assert.Null(Stored().ExpPalletLabelPrinter);
    }

    [Fact]
    public async Task ClosedDialog_TakesNoMoreTerminalEvents()
    {
        var (provider, reference) = await Open();
        // The dictionary is kept before closing, because the component can no longer be found once
        // the dialog is gone.
        var printersByTerminal = provider.FindComponent<TerminalPrinterSelect>().Instance.PrintersByTerminal;
        await provider.FindAll("button").Single(x => x.TextContent == "Cancelar").ClickAsync(new MouseEventArgs());
        await reference.Result.WaitAsync(TimeSpan.FromSeconds(30));
        provider.WaitForAssertion(() => Assert.DoesNotContain("Impressão Etiquetas", provider.Markup));

        await provider.InvokeAsync(() => _context.Get<IEntityEventStore>().Publish(new TerminalConnectedEvent(_dock)));
        // The flag stays false, which shows that the closed dialog no longer handles connection
        // events.
        Assert.False(printersByTerminal.Keys.Single(x => x.Id == _dock.Id).IsConnected);
    }

    /// <summary>
    /// Nothing async to prepare, since the constructor seeds the data.
    /// </summary>
    public Task InitializeAsync() => Task.CompletedTask;

    public async Task DisposeAsync()
    {
        // The context is disposed before the folder is deleted.
        await _context.DisposeAsync();
        Directory.Delete(ReportsFolder, true);
    }
}
