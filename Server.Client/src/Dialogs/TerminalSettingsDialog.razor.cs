/*
 * Edits the printing settings of one terminal in a MudBlazor dialog whose markup is built by hand
 * in BuildRenderTree. On initialization it loads document types, terminal printers and three
 * report lists in parallel, and registers event-store handlers that keep the printer map and its
 * connection flags current. Only then does it load the terminal, because matching its saved
 * printers and rules needs those lists. The label tab binds three printer/report/copies rows,
 * while the document tab shows one editable rule per document type. Printer selections live in
 * separate fields and reach the entity only when Confirm saves it; Dispose releases the handler
 * registrations.
 */
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using Reporting.Interfaces;
using Server.Client.Components;
using Server.Client.Services;
using Shared.Common.Dtos;
using Shared.Common.Entities;
using Shared.Common.Filters;
using Shared.Common.Models;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;
using Shared.Util;
using Shared.Client.Services;
using System.Data;
using System.Linq.Expressions;

namespace Server.Client.Dialogs;

/// <summary>
/// Implements IDisposable so the framework calls Dispose when the dialog leaves the render tree,
/// which unhooks the event-store handlers.
/// </summary>
public class TerminalSettingsDialog:ComponentBase, IDisposable
{
    //Services


    [Inject]
    ITerminalPrinterService TerminalPrinterService { get; set; } = null!;
    [Inject]
    ITerminalService TerminalService { get; set; } = null!;
    [Inject]
    ISnackbar Snackbar { get; set; } = null!;
    [Inject]
    IReportFileService ReportFileService { get; set; } = null!;
    [Inject]
    LayoutService LayoutService { get; set; } = null!;
    [Inject]
    IEntityEventStore EntityEventStore { get; set; } = null!;
    [Inject]
    IDocumentTypeService DocumentTypeService { get; set; } = null!;
    [Inject]
    ApiHubService ApiHubService { get; set; } = null!;


    //Properties
    public List<DocumentType> DocumentTypes = new List<DocumentType>();
    /// <summary>
    /// Every printer with its Terminal loaded. Saved printer references, stored as a terminal id
    /// plus a printer name, are resolved against this list.
    /// </summary>
    public List<TerminalPrinter> TerminalPrinters = new List<TerminalPrinter>();
    /// <summary>
    /// Printers grouped by owning terminal, keyed by TerminalModel wrappers that carry the live
    /// IsConnected flag. The same instance goes to every TerminalPrinterSelect, and
    /// RefreshTerminalPrinters refills it in place.
    /// </summary>
    private Dictionary<TerminalModel, List<TerminalPrinter>> PrintersByTerminal = new();

    /// <summary>
    /// Report choices per report type. Each option's value is the report Id, so the model's report
    /// properties hold ids; both pallet-label rows draw on PalletLabelReports.
    /// </summary>
    public List<ReportFile> DocumentReports = new List<ReportFile>();
    public List<ReportFile> PalletLabelReports = new List<ReportFile>();
    public List<ReportFile> PackagingLabelReports = new List<ReportFile>();

    /// <summary>
    /// Filled by the component reference capture once the rules grid renders; it stays null while
    /// the document tab has not been shown, since panels are not kept alive.
    /// </summary>
    private MudDataGrid<TerminalDocumentTemplateRuleModel>? _documentTemplateRuleGrid;

    // The store outlives the dialog, so its handlers are taken out again when the dialog closes.
    private readonly List<IDisposable> _eventHandlerRegistrations = new();

    /// <summary>
    /// Printer choices kept outside TerminalModel. LoadTerminalAsync resolves them from the saved
    /// id and name, RefreshTerminalPrinters re-resolves them by Id, and Confirm copies the non-null
    /// ones into the entity.
    /// </summary>
    private TerminalPrinter? SelectedDocumentTerminalPrinter = null;
    public TerminalPrinter? SelectedPalletLabelTerminalPrinter = null;
    private TerminalPrinter? SelectedExpPalletLabelTerminalPrinter = null;
    public TerminalPrinter? SelectedPackagingLabelTerminalPrinter = null;

    //Parameters
    [CascadingParameter]
    IMudDialogInstance MudDialog { get; set; } = null!;

    /// <summary>
    /// Identifies the terminal to edit. It is read once, at the end of OnInitializedAsync, so a
    /// later change of this parameter does not reload the dialog.
    /// </summary>
    [Parameter]
    public required Guid TerminalId { get; set; }

    /// <summary>
    /// Editable wrapper of the fetched terminal. It stays null until LoadTerminalAsync finishes,
    /// and the dialog content renders nothing until then, which is what lets the TerminalModel!
    /// accesses in the tab builders hold.
    /// </summary>
    public TerminalModel? TerminalModel { get; set; }

    // Sentinela que significa “header row”
    private static readonly TerminalPrinter HeaderSentinel = new();

    protected override bool ShouldRender()
    {
        return base.ShouldRender();
    }

    //Layout
    private const string PanelClass = "relative d-flex flex-column flex-grow-1 overflow-hidden";

    /// <summary>
    /// Each RenderFragment lambda gets its own builder, so sequence numbers restart at 0 inside
    /// each one and only need to be unique and constant within that lambda.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudDialog>(0);
        builder.AddComponentParameter(1, "DefaultFocus", DefaultFocus.FirstChild);
        builder.AddAttribute(2, "TitleContent", (RenderFragment)(title =>
        {
            title.OpenComponent<MudText>(0);
            title.AddComponentParameter(1, "Align", Align.Center);
            title.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(0, "Definições de Terminal")));
            title.CloseComponent();
        }));
        builder.AddAttribute(3, "DialogContent", (RenderFragment)(content =>
        {
            // Skips the tabs until the terminal has loaded; the title and the action buttons still
            // render.
            if (TerminalModel == null)
                return;

            content.OpenComponent<MudTabs>(0);
            content.AddComponentParameter(1, "Class", PanelClass);
            content.AddComponentParameter(2, "TabPanelsClass", PanelClass);
            // With panels not kept alive, only the active tab is rendered, so the rules grid is
            // built again each time its tab is opened.
            content.AddComponentParameter(3, "KeepPanelsAlive", false);
            content.AddAttribute(4, "ChildContent", (RenderFragment)(tabs =>
            {
                tabs.OpenComponent<MudTabPanel>(0);
                tabs.AddComponentParameter(1, "Text", "Impressão Etiquetas");
                tabs.AddComponentParameter(2, "Class", "d-flex flex-column flex-grow-1");
                tabs.AddComponentParameter(3, "PanelClass", PanelClass);
                tabs.AddAttribute(4, "ChildContent", (RenderFragment)BuildLabelPrintingTab);
                tabs.CloseComponent();

                tabs.OpenComponent<MudTabPanel>(5);
                tabs.AddComponentParameter(6, "Text", "Impressão Documentos");
                tabs.AddComponentParameter(7, "Class", "d-flex flex-column flex-grow-1");
                tabs.AddComponentParameter(8, "PanelClass", PanelClass);
                tabs.AddAttribute(9, "ChildContent", (RenderFragment)BuildDocumentPrintingTab);
                tabs.CloseComponent();
            }));
            content.CloseComponent();
        }));
        builder.AddAttribute(4, "DialogActions", (RenderFragment)(actions =>
        {
            actions.OpenComponent<MudButton>(0);
            actions.AddComponentParameter(1, "Color", Color.Primary);
            // Cancel closes without calling SaveAsync, so edits to TerminalModel and the printer
            // selections are not stored.
            actions.AddComponentParameter(2, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
            actions.AddAttribute(3, "ChildContent", (RenderFragment)(text => text.AddContent(0, "Cancelar")));
            actions.CloseComponent();

            actions.OpenComponent<MudButton>(4);
            actions.AddComponentParameter(5, "Color", Color.Primary);
            // Confirm closes the dialog only when the save succeeds; on failure the dialog stays
            // open.
            actions.AddComponentParameter(6, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Confirm));
            actions.AddAttribute(7, "ChildContent", (RenderFragment)(text => text.AddContent(0, "Gravar")));
            actions.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Lays out three rows (pallet, expedition pallet and packaging labels), each made of a printer
    /// item (6 columns), a report item (3) and a copies item (3). Since 6 + 3 + 3 fills the
    /// 12-column MudGrid, each triple fits one row from sm width up, and on xs every item takes a
    /// full row. The outer div scrolls sideways when the grid is wider than the panel.
    /// </summary>
    private void BuildLabelPrintingTab(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "style", "overflow-x: auto");
        builder.OpenComponent<MudGrid>(2);
        builder.AddComponentParameter(3, "Spacing", 4);
        builder.AddComponentParameter(4, "Class", "p-2");
        builder.AddAttribute(5, "ChildContent", (RenderFragment)(grid =>
        {
            // Each helper gets a getter and a setter so one builder serves every row. The getters
            // run on each render, so values changed elsewhere, for example by
            // RefreshTerminalPrinters, show up.
            BuildPrinterItem(grid, 0, "Impressora Etiquetas Palete",
                () => SelectedPalletLabelTerminalPrinter,
                value => SelectedPalletLabelTerminalPrinter = value);
            BuildReportItem(grid, 1, "Relatório Etiquetas Palete",
                () => PalletLabelReports,
                () => TerminalModel!.PalletLabelReport,
                value => TerminalModel!.PalletLabelReport = value);
            BuildCopiesItem(grid, 2,
                () => TerminalModel!.PalletLabelNumCopies,
                value => TerminalModel!.PalletLabelNumCopies = value);

            BuildPrinterItem(grid, 3, "Impressora Etiquetas Expedição",
                () => SelectedExpPalletLabelTerminalPrinter,
                value => SelectedExpPalletLabelTerminalPrinter = value);
            // The expedition row offers the same PalletLabelReports list as the pallet row.
            BuildReportItem(grid, 4, "Relatório Etiquetas Expedição",
                () => PalletLabelReports,
                () => TerminalModel!.ExpPalletLabelReport,
                value => TerminalModel!.ExpPalletLabelReport = value);
            BuildCopiesItem(grid, 5,
                () => TerminalModel!.ExpPalletLabelNumCopies,
                value => TerminalModel!.ExpPalletLabelNumCopies = value);

            BuildPrinterItem(grid, 6, "Impressora Etiquetas Embalagem",
                () => SelectedPackagingLabelTerminalPrinter,
                value => SelectedPackagingLabelTerminalPrinter = value);
            BuildReportItem(grid, 7, "Relatório Etiquetas Embalagem",
                () => PackagingLabelReports,
                () => TerminalModel!.PackagingLabelReport,
                value => TerminalModel!.PackagingLabelReport = value);
            BuildCopiesItem(grid, 8,
                () => TerminalModel!.PackagingLabelNumCopies,
                value => TerminalModel!.PackagingLabelNumCopies = value);
        }));
        builder.CloseComponent();
        builder.CloseElement();
    }

    /// <summary>
    /// Renders a titled TerminalPrinterSelect fed with the shared PrintersByTerminal map. The
    /// chosen printer comes back through setValue inside an EventCallback bound to this component,
    /// so the dialog re-renders and getValue passes the new choice back down.
    /// </summary>
    private void BuildPrinterItem(RenderTreeBuilder builder, int sequence, string title,
        Func<TerminalPrinter?> getValue, Action<TerminalPrinter> setValue)
    {
        // The region scopes the inner sequence numbers. Every call can therefore reuse 0 to 5,
        // while the caller's sequence argument keeps the nine items apart.
        builder.OpenRegion(sequence);
        builder.OpenComponent<MudItem>(0);
        builder.AddComponentParameter(1, "xs", 12);
        builder.AddComponentParameter(2, "sm", 6);
        builder.AddComponentParameter(3, "md", 6);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(item =>
        {
            item.OpenComponent<MudText>(0);
            item.AddAttribute(1, "ChildContent", (RenderFragment)(text => text.AddContent(0, title)));
            item.CloseComponent();

            item.OpenComponent<TerminalPrinterSelect>(2);
            item.AddComponentParameter(3, "PrintersByTerminal", PrintersByTerminal);
            item.AddComponentParameter(4, "Value", getValue());
            item.AddComponentParameter(5, "ValueChanged", EventCallback.Factory.Create<TerminalPrinter>(this, setValue));
            item.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Renders a MudSelect of report ids. getReports is called when the options fragment renders,
    /// so the list offered is the one current at that moment, including any list a refresh has
    /// swapped in.
    /// </summary>
    private void BuildReportItem(RenderTreeBuilder builder, int sequence, string title,
        Func<List<ReportFile>> getReports, Func<string?> getValue, Action<string> setValue)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<MudItem>(0);
        builder.AddComponentParameter(1, "xs", 12);
        builder.AddComponentParameter(2, "sm", 3);
        builder.AddComponentParameter(3, "md", 3);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(item =>
        {
            item.OpenComponent<MudText>(0);
            // The title goes in through AddMarkupContent, so it is inserted as markup rather than
            // as the escaped text used in the printer item.
            item.AddAttribute(1, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(0, title)));
            item.CloseComponent();

            item.OpenComponent<MudSelect<string>>(2);
            item.AddComponentParameter(3, "Modal", true);
            item.AddComponentParameter(4, "Dense", true);
            item.AddComponentParameter(5, "Value", getValue());
            item.AddComponentParameter(6, "ValueChanged", EventCallback.Factory.Create<string>(this, setValue));
            item.AddAttribute(7, "ChildContent", (RenderFragment)(options => AddReportOptions(options, getReports())));
            item.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Edits the copy count of one label row, bound to an int on TerminalModel. No Min or Max is
    /// set on the field, so whatever integer is typed reaches the model.
    /// </summary>
    private void BuildCopiesItem(RenderTreeBuilder builder, int sequence,
        Func<int> getValue, Action<int> setValue)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<MudItem>(0);
        builder.AddComponentParameter(1, "xs", 12);
        builder.AddComponentParameter(2, "sm", 3);
        builder.AddComponentParameter(3, "md", 3);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(item =>
        {
            item.OpenComponent<MudText>(0);
            item.AddAttribute(1, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(0, "Nº Cópias")));
            item.CloseComponent();

            item.OpenComponent<MudNumericField<int>>(2);
            item.AddComponentParameter(3, "Dense", true);
            item.AddComponentParameter(4, "Variant", Variant.Text);
            item.AddComponentParameter(5, "Class", "mb-2");
            item.AddComponentParameter(6, "Value", getValue());
            item.AddComponentParameter(7, "ValueChanged", EventCallback.Factory.Create<int>(this, setValue));
            item.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Adds one option per report, in list order, with Id as the value and Name as the label; an
    /// empty list leaves the select with no options. The options carry no key, so rendering diffs
    /// match them by position.
    /// </summary>
    private static void AddReportOptions(RenderTreeBuilder builder, List<ReportFile> reports)
    {
        foreach (ReportFile reportFile in reports)
        {
            builder.OpenComponent<MudSelectItem<string>>(0);
            builder.AddComponentParameter(1, "Value", reportFile.Id);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddContent(0, reportFile.Name)));
            builder.CloseComponent();
        }
    }

    /// <summary>
    /// Shows TerminalModel's rule list directly, one row per document type as LoadTerminalAsync
    /// built it. The printer and report cells are editing templates that write straight into the
    /// row's model, so these edits take effect without a row commit; the document type column is
    /// read-only.
    /// </summary>
    private void BuildDocumentPrintingTab(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudDataGrid<TerminalDocumentTemplateRuleModel>>(0);
        builder.AddComponentParameter(1, "Items", TerminalModel!.TerminalDocumentTemplateRules);
        builder.AddComponentParameter(2, "ReadOnly", false);
        builder.AddComponentParameter(3, "EditMode", DataGridEditMode.Form);
        builder.AddComponentParameter(4, "Bordered", false);
        builder.AddComponentParameter(5, "Dense", true);
        builder.AddComponentParameter(6, "EditTrigger", DataGridEditTrigger.OnRowClick);
        builder.AddComponentParameter(7, "SortMode", SortMode.None);
        builder.AddComponentParameter(8, "ColumnResizeMode", ResizeMode.Container);
        builder.AddAttribute(9, "Columns", (RenderFragment)(columns =>
        {
            columns.OpenComponent<PropertyColumn<TerminalDocumentTemplateRuleModel, string>>(0);
            columns.AddComponentParameter(1, "Property", (Expression<Func<TerminalDocumentTemplateRuleModel, string>>)(x => x.DocumentType.Description));
            columns.AddComponentParameter(2, "Title", "Tipo Doc.");
            columns.AddComponentParameter(3, "Editable", false);
            columns.CloseComponent();

            columns.OpenComponent<PropertyColumn<TerminalDocumentTemplateRuleModel, TerminalPrinter>>(4);
            columns.AddComponentParameter(5, "Property", (Expression<Func<TerminalDocumentTemplateRuleModel, TerminalPrinter>>)(x => x.TerminalPrinter));
            columns.AddComponentParameter(6, "Title", "Impressora");
            // Uses the same selector as the label rows, so a rule's printer can belong to any
            // terminal listed in PrintersByTerminal.
            columns.AddComponentParameter(7, "CellTemplate", (RenderFragment<CellContext<TerminalDocumentTemplateRuleModel>>)(context => cell =>
            {
                cell.OpenComponent<TerminalPrinterSelect>(0);
                cell.AddComponentParameter(1, "PrintersByTerminal", PrintersByTerminal);
                cell.AddComponentParameter(2, "Value", context.Item.TerminalPrinter);
                cell.AddComponentParameter(3, "ValueChanged", EventCallback.Factory.Create<TerminalPrinter>(this, value => context.Item.TerminalPrinter = value));
                cell.CloseComponent();
            }));
            columns.CloseComponent();

            columns.OpenComponent<PropertyColumn<TerminalDocumentTemplateRuleModel, string>>(8);
            columns.AddComponentParameter(9, "Property", (Expression<Func<TerminalDocumentTemplateRuleModel, string>>)(x => x.Report));
            columns.AddComponentParameter(10, "Title", "Relatório");
            columns.AddComponentParameter(11, "CellTemplate", (RenderFragment<CellContext<TerminalDocumentTemplateRuleModel>>)(context => cell =>
            {
                cell.OpenComponent<MudSelect<string>>(0);
                cell.AddComponentParameter(1, "Margin", Margin.Dense);
                cell.AddComponentParameter(2, "Value", context.Item.Report);
                cell.AddComponentParameter(3, "ValueChanged", EventCallback.Factory.Create<string>(this, value => context.Item.Report = value));
                // Every document rule chooses from the same DocumentReports list.
                cell.AddAttribute(4, "ChildContent", (RenderFragment)(options => AddReportOptions(options, DocumentReports)));
                cell.CloseComponent();
            }));
            columns.CloseComponent();
        }));
        builder.AddComponentReferenceCapture(10, grid => _documentTemplateRuleGrid = (MudDataGrid<TerminalDocumentTemplateRuleModel>)grid);
        builder.CloseComponent();
    }



    /// <summary>
    /// The busy scope from BeginBusy is disposed at the end of the method, so it covers the loads,
    /// the handler registration and the terminal load. The five refreshes run concurrently and each
    /// one that re-renders does so on completion; until LoadTerminalAsync ends, the dialog shows no
    /// content.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        using var busy = LayoutService.BeginBusy();
        // If any refresh throws, WhenAll rethrows, and neither the handlers are registered nor the
        // terminal is loaded.
        await Task.WhenAll(
            RefreshDocumentTypes(),
            RefreshTerminalPrinters(),
            RefreshDocumentReports(),
            RefreshPalletLabelReports(),
            RefreshPackagingLabelReports()
        );
        // A change to any Terminal entity reloads the printers, since each printer carries its
        // Terminal and the map is keyed by terminal.
        _eventHandlerRegistrations.Add(EntityEventStore.RegisterHandler<EntitiesChangedEvent<Shared.Common.Entities.Terminal, Guid>>(evt =>
        {
            // This is fire-and-forget, so a failure in the refresh is not observed here. Like the
            // handlers below, it moves onto the renderer's context, where the refresh calls
            // StateHasChanged itself.
            _ = InvokeAsync(RefreshTerminalPrinters);
        }));

        // Connection events only flip IsConnected on the matching wrapper in PrintersByTerminal.
        // The lookup scans the keys by Id because the map is keyed by wrapper objects, and a
        // terminal that is not a key, such as one without printers, is ignored.
        _eventHandlerRegistrations.Add(EntityEventStore.RegisterHandler<TerminalConnectedEvent>(evt =>
        {
            _ = InvokeAsync(() =>
            {
                TerminalModel? terminal =
                    PrintersByTerminal.Keys.FirstOrDefault(x => x.Id == evt.Terminal.Id);

                if (terminal != null)
                {
                    terminal.IsConnected = true;
                    StateHasChanged();
                    Console.WriteLine($"Updated terminal.IsConnected to {terminal.IsConnected}");
                }
            });
        }));

        // Mirrors the connect handler and clears the flag instead.
        _eventHandlerRegistrations.Add(EntityEventStore.RegisterHandler<TerminalDisconnectedEvent>(evt =>
        {
            _ = InvokeAsync(() =>
            {
                TerminalModel? terminal =
                    PrintersByTerminal.Keys.FirstOrDefault(x => x.Id == evt.Terminal.Id);

                if (terminal != null)
                {
                    terminal.IsConnected = false;
                    StateHasChanged();
                    Console.WriteLine($"Updated terminal.IsConnected to {terminal.IsConnected}");
                }
            });
        }));

        // Runs last because LoadTerminalAsync matches rules against DocumentTypes and saved
        // printers against TerminalPrinters, and both must already be loaded.
        await LoadTerminalAsync(TerminalId);
    }

    /// <summary>
    /// Unregisters every store handler so that later events do not call InvokeAsync on a disposed
    /// component.
    /// </summary>
    public void Dispose()
    {
        foreach (IDisposable registration in _eventHandlerRegistrations)
            registration.Dispose();
    }

    protected async Task LoadTerminalAsync(Guid terminalId)
    {


        Terminal? fetchedTerminal = await TerminalService.FindByIdAsync(terminalId, TerminalUtil.EditIncludes);

        // A missing terminal fails initialization with an exception rather than showing an empty
        // dialog.
        if (fetchedTerminal == null)
            throw new Exception("Terminal não encontrado");

        TerminalModel terminalModel = new TerminalModel(fetchedTerminal);
        // Copies the fetched rules before the model's list is cleared, so they can still be
        // matched by document type while the list is rebuilt.
        List<TerminalDocumentTemplateRuleModel> rules = terminalModel.TerminalDocumentTemplateRules.ToList();

        terminalModel.TerminalDocumentTemplateRules.Clear();
        
        // Rebuilds the list as exactly one rule per loaded document type, in DocumentTypes order.
        // For example, types A and B with saved rules for B and C give a new blank rule for A and
        // the saved rule for B. The rule for C, whose type is inactive or not mobile, is left out
        // of the list.
        foreach (DocumentType documentType in DocumentTypes)
        {
            TerminalDocumentTemplateRuleModel rule = rules.FirstOrDefault(x => x.DocumentTypeId == documentType.Id);

            if (rule == null)
                rule = new TerminalDocumentTemplateRuleModel();

            rule.DocumentType = documentType;

            // A saved printer is a terminal id plus a printer name, and both must be set for the
            // lookup. A pair that is no longer in TerminalPrinters leaves TerminalPrinter null.
            if (rule.PrinterTerminalId.HasValue && !string.IsNullOrWhiteSpace(rule.Printer))
            {
                rule.TerminalPrinter = TerminalPrinters.FirstOrDefault(tp =>
                    tp.TerminalId == rule.PrinterTerminalId &&
                    tp.Name == rule.Printer);
            }

            terminalModel.TerminalDocumentTemplateRules.Add(rule);
        }


        
        // Each selection is reset first, so a terminal with no saved printer, or with one that no
        // longer exists, shows an empty choice instead of a value left from before.
        SelectedPalletLabelTerminalPrinter = null;
        if (terminalModel.PalletLabelPrinterTerminalId.HasValue && !string.IsNullOrWhiteSpace(terminalModel.PalletLabelPrinter))
        {
            SelectedPalletLabelTerminalPrinter = TerminalPrinters.FirstOrDefault(tp =>
                tp.TerminalId == terminalModel.PalletLabelPrinterTerminalId &&
                tp.Name == terminalModel.PalletLabelPrinter);
        }

        SelectedExpPalletLabelTerminalPrinter = null;
        if (terminalModel.ExpPalletLabelPrinterTerminalId.HasValue && !string.IsNullOrWhiteSpace(terminalModel.ExpPalletLabelPrinter))
        {
            SelectedExpPalletLabelTerminalPrinter = TerminalPrinters.FirstOrDefault(tp =>
                tp.TerminalId == terminalModel.ExpPalletLabelPrinterTerminalId &&
                tp.Name == terminalModel.ExpPalletLabelPrinter);
        }

        SelectedPackagingLabelTerminalPrinter = null;
        if (terminalModel.PackagingLabelPrinterTerminalId.HasValue && !string.IsNullOrWhiteSpace(terminalModel.PackagingLabelPrinter))
        {
            SelectedPackagingLabelTerminalPrinter = TerminalPrinters.FirstOrDefault(tp =>
                tp.TerminalId == terminalModel.PackagingLabelPrinterTerminalId &&
                tp.Name == terminalModel.PackagingLabelPrinter);
        }


        // Assigned last, so the content renders only once the rules and selections are ready.
        TerminalModel = terminalModel;
    }











    /// <summary>
    /// Asks the service for active types, then keeps only those flagged for the mobile terminal;
    /// types outside this list get no rule row.
    /// </summary>
    protected async Task RefreshDocumentTypes()
    {
        List<DocumentType> documentTypes = await DocumentTypeService.GetAllAsync(new DocumentTypeFilter { IsActive = true});
        DocumentTypes = documentTypes
            .Where(x => x.IsAvailableInMobileTerminal)
            .ToList();
    }


    /// <summary>
    /// Reloads the printers and the per-terminal map while keeping each label selection by printer
    /// Id. The Ids are saved and the selections cleared; after the reload, each Id is looked up
    /// again in the new list, so the selection points at the fresh instance, or becomes null if
    /// that printer is gone.
    /// </summary>
    protected async Task RefreshTerminalPrinters()
    {
        // The Terminal navigation is needed for the grouping below; printers without it are
        // dropped there.
        string[] includes =
        [
            nameof(TerminalPrinter.Terminal)
        ];

        TerminalPrinters = await TerminalPrinterService.GetAllAsync(includes, false);
        Guid? selectedDocumentTerminalPrinterId = SelectedDocumentTerminalPrinter?.Id;
        SelectedDocumentTerminalPrinter = null;

        Guid? selectedPalletLabelTerminalPrinterId = SelectedPalletLabelTerminalPrinter?.Id;
        SelectedPalletLabelTerminalPrinter = null;

        Guid? selectedExpPalletLabelTerminalPrinterId = SelectedExpPalletLabelTerminalPrinter?.Id;
        SelectedExpPalletLabelTerminalPrinter = null;

        Guid? selectedPackagingLabelTerminalPrinterId = SelectedPackagingLabelTerminalPrinter?.Id;
        SelectedPackagingLabelTerminalPrinter = null;


        // For example, P1 and P2 on terminal T1 and P3 on T2 give { T1: [P1, P2], T2: [P3] }. If
        // P1 and P2 hold separate T1 instances, the one from P1 becomes the key.
        Dictionary<Shared.Common.Entities.Terminal, List<TerminalPrinter>> printersByTerminal = TerminalPrinters

            // 1) só onde Terminal não é null
            .Where(tp => tp.Terminal != null)

            // 2) agrupa pelo ID do Terminal
            .GroupBy(tp => tp.Terminal!.Id)      // a chave é o Guid? do terminal

            // 3) cria o dicionário: pega o próprio objeto Terminal como chave
            .ToDictionary(
                g => g.First().Terminal!,        // Terminal em si
                g => g.ToList()                  // lista exata de TerminalPrinter
            );

        List<Guid> connectedTerminals = await ApiHubService.GetConnectedTerminalIdsAsync();


        // The map is cleared only after both awaits, so code on the render context never finds it
        // empty, and it is refilled in place rather than replaced.
        PrintersByTerminal.Clear();

        foreach (var (terminal, printers) in printersByTerminal)
        {
            // Each terminal is wrapped anew, so connection flags set by earlier events are
            // replaced by the hub's current list. Reading Id.Value requires every grouped terminal
            // to have an Id.
            TerminalModel terminalModel = new TerminalModel(terminal);
            terminalModel.IsConnected = connectedTerminals.Contains(terminal.Id.Value);
            PrintersByTerminal[terminalModel] = printers;
        }

        if (selectedDocumentTerminalPrinterId != null)
        {
            SelectedDocumentTerminalPrinter = TerminalPrinters.FirstOrDefault(u => u.Id == selectedDocumentTerminalPrinterId);
        }

        if (selectedPalletLabelTerminalPrinterId != null)
        {
            SelectedPalletLabelTerminalPrinter = TerminalPrinters.FirstOrDefault(u => u.Id == selectedPalletLabelTerminalPrinterId);
        }

        if (selectedExpPalletLabelTerminalPrinterId != null)
        {
            SelectedExpPalletLabelTerminalPrinter = TerminalPrinters.FirstOrDefault(u => u.Id == selectedExpPalletLabelTerminalPrinterId);
        }

        if (selectedPackagingLabelTerminalPrinterId != null)
        {
            SelectedPackagingLabelTerminalPrinter = TerminalPrinters.FirstOrDefault(u => u.Id == selectedPackagingLabelTerminalPrinterId);
        }

        StateHasChanged();
    }

    protected async Task RefreshPalletLabelReports()
    {
        // The type id string picks the report category. The result replaces the list, and the next
        // render offers it in the selects.
        PalletLabelReports = await ReportFileService.GetByTypeIdAsync("palletlabels");
        StateHasChanged();
    }

    protected async Task RefreshPackagingLabelReports()
    {
        PackagingLabelReports = await ReportFileService.GetByTypeIdAsync("packaginglabels");
        StateHasChanged();
    }

    protected async Task RefreshDocumentReports()
    {
        DocumentReports = await ReportFileService.GetByTypeIdAsync("documents");
        StateHasChanged();
    }



    void Cancel() => MudDialog.Close();

    /// <summary>
    /// Builds the entity from TerminalModel and writes each non-null label printer as its terminal
    /// id and name, the same pair LoadTerminalAsync matches on. A null selection leaves those
    /// entity fields as GetEntity returned them.
    /// </summary>
    async Task Confirm()
    {
        if (TerminalModel == null)
            return;

        Terminal terminal = TerminalModel.GetEntity();

        if (SelectedPalletLabelTerminalPrinter != null)
        {
            terminal.PalletLabelPrinterTerminalId = SelectedPalletLabelTerminalPrinter.TerminalId;
            terminal.PalletLabelPrinter = SelectedPalletLabelTerminalPrinter.Name;
        }

        if (SelectedExpPalletLabelTerminalPrinter != null)
        {
            terminal.ExpPalletLabelPrinterTerminalId = SelectedExpPalletLabelTerminalPrinter.TerminalId;
            terminal.ExpPalletLabelPrinter = SelectedExpPalletLabelTerminalPrinter.Name;
        }

        if (SelectedPackagingLabelTerminalPrinter != null)
        {
            terminal.PackagingLabelPrinterTerminalId = SelectedPackagingLabelTerminalPrinter.TerminalId;
            terminal.PackagingLabelPrinter = SelectedPackagingLabelTerminalPrinter.Name;
        }


        // On success the snackbar confirms and the dialog closes. Any exception from SaveAsync is
        // shown with its message, and the dialog stays open for another try.
        try
        {
            await TerminalService.SaveAsync(terminal);
            Snackbar.Add($"Registo Atualizado!",
                Severity.Success, c => c.SnackbarVariant = Variant.Filled);
            MudDialog.Close();
        }
        catch (Exception e)
        {
            Snackbar.Add($"Erro impressão: {e.Message}",
                Severity.Error, c => c.SnackbarVariant = Variant.Filled);
        }




    }








}
