/*
 * Renders one document line as a card with three parts: the product name, the counted quantity
 * against the ordered quantity with a colour cue, and one row per allocation. Each allocation row
 * shows its quantity, packaging and destination handling unit, plus lot, lay date, producer or
 * best-before details depending on the product's tracking and type. Add, duplicate and edit clicks
 * are not handled here; they are forwarded to the parent through event callbacks, with the line
 * and, where relevant, the clicked allocation. Quantity changes and deletions are applied directly
 * to the shared DocumentLineModel, and each one calls RecalculateQuantity on the line afterwards.
 * The quantity dialogs go through the injected MudBlazor dialog service and change nothing unless
 * the dialog returns a decimal.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using Server.Client.Dialogs;
using Server.Client.Models;
using Shared.Common.Enums;
using Shared.Common.Models;
using Shared.Common.ValueObjects;
using System.Collections.ObjectModel;
using System.Globalization;

namespace Server.Client.Components;

public class DocumentLineComponent : ComponentBase
{
    #region Variables/Properties

    /// <summary>
    /// Used by the three dialog methods below; each opens its dialog at the top centre and awaits
    /// its Result before it changes any model.
    /// </summary>
    [Inject] private IDialogService DialogService { get; set; }

    /// <summary>
    /// Controls two things: which lot code is displayed (the lot's own Code for deliveries, the
    /// supplier code otherwise) and whether the duplicate button is rendered (receipts only).
    /// </summary>
    [Parameter] public required OperationType OperationType { get; set; }
    [Parameter] public required DocumentLineModel DocumentLine { get; set; }
    /// <summary>
    /// Affects only the card's border: a 2px gray border when true, an empty style otherwise.
    /// </summary>
    [Parameter] public bool IsSelected { get; set; }
    /// <summary>
    /// When true, the header add button and every per-allocation action button are left out of the
    /// render, so the card cannot change the line.
    /// </summary>
    [Parameter] public bool IsViewMode { get; set; }
    /// <summary>
    /// This is a plain delegate rather than an EventCallback, so invoking it does not by itself
    /// make the parent re-render. It is called only after the allocation has been removed and the
    /// line recalculated.
    /// </summary>
    [Parameter] public Action<DocumentLineModel> OnDocumentLineAllocationDeleted { get; set; }

    /// <summary>
    /// These callbacks only forward the request; the parent decides what adding, duplicating or
    /// editing means. Duplicate and edit pass a tuple of this line and the clicked allocation.
    /// </summary>
    [Parameter] public required EventCallback<DocumentLineModel> OnAddDocumentLineAllocationClick { get; set; }
    [Parameter] public required EventCallback<(DocumentLineModel, DocumentLineAllocationModel)> OnDuplicateDocumentLineAllocationClick { get; set; }
    [Parameter] public required EventCallback<(DocumentLineModel, DocumentLineAllocationModel)> OnEditDocumentLineAllocationClick { get; set; }

    [Parameter(CaptureUnmatchedValues = true)]
    public Dictionary<string, object> AdditionalAttributes { get; set; } = new Dictionary<string, object>();

    /// <summary>
    /// Held per component instance rather than per allocation. It is passed to the quality control
    /// dialog as its starting state and replaced wholesale when the dialog returns a model.
    /// </summary>
    DummyQualityControlModel DummyQualityControlModel { get; set; } = new DummyQualityControlModel();

    string QualityControlColor
    {
        get
        {
            if (DummyQualityControlModel.Parameter1 && DummyQualityControlModel.Parameter2 && DummyQualityControlModel.Parameter3 && DummyQualityControlModel.Parameter4 && DummyQualityControlModel.Parameter5)
            {
                return "green";
            }
            else if (!DummyQualityControlModel.Parameter1 && !DummyQualityControlModel.Parameter2 && !DummyQualityControlModel.Parameter3 && !DummyQualityControlModel.Parameter4 && !DummyQualityControlModel.Parameter5)
            {
                return "red";
            }
            else
            {
                return "yellow";
            }
        }
    }

    /// <summary>
    /// Ordered minus counted, and it can go negative. For example, ordered 10 and counted 12 gives
    /// -2, so AddRemainingQuantity would lower the allocation by 2. With nothing ordered it is
    /// minus the counted quantity.
    /// </summary>
    decimal RemainingQuantity
    {
        get
        {
            return DocumentLine.OrderedQuantity - DocumentLine.Quantity;
        }
    }

    /// <summary>
    /// A line with an ordered quantity of 0 stays black because there is nothing to compare
    /// against. Otherwise the colour is green only on an exact match and red for both under- and
    /// over-count, so 8 of 10 and 12 of 10 are both red.
    /// </summary>
    string QuantityColor
    {
        get
        {
            if (DocumentLine.OrderedQuantity == 0)
            {
                return "black";
            }
            else if (DocumentLine.Quantity == DocumentLine.OrderedQuantity)
            {
                return Colors.Green.Darken1;
            }
            else
            {
                return Colors.Red.Darken1;
            }
        }
    }

    #endregion


    #region Methods

    private async Task HandleAddDocumentLineAllocationClick()
    {
        await OnAddDocumentLineAllocationClick.InvokeAsync(DocumentLine);
    }

    private async Task HandleDuplicateDocumentLineAllocationClick(DocumentLineAllocationModel documentLineAllocationModel)
    {
        await OnDuplicateDocumentLineAllocationClick.InvokeAsync((DocumentLine, documentLineAllocationModel));
    }

    private async Task HandleEditDocumentLineAllocationClick(DocumentLineAllocationModel documentLineAllocationModel)
    {
        await OnEditDocumentLineAllocationClick.InvokeAsync((DocumentLine, documentLineAllocationModel));
    }

    /// <summary>
    /// Adds what is still missing on the line (ordered less counted) to the allocation, then
    /// recalculates the line total so the header reflects it. For example, ordered 10 with
    /// allocations of 3 and 4: the second becomes 7.
    /// </summary>
    protected void AddRemainingQuantity(DocumentLineAllocationModel documentLineAllocation)
    {
        documentLineAllocation.Quantity += RemainingQuantity;
        DocumentLine.RecalculateQuantity();
    }

    /// <summary>
    /// The dialog opens at 1 as a suggested increment, and the returned value is added to the
    /// allocation's existing quantity: 5 plus a result of 3 gives 8. A result with no data, or data
    /// that is not a decimal, leaves both the allocation and the line untouched.
    /// </summary>
    protected async Task AddCustomQuantity(DocumentLineAllocationModel documentLineAllocation)
    {
        DialogOptions options = new DialogOptions { Position = DialogPosition.TopCenter };
        DialogParameters<QuantityDialog> parameters = new DialogParameters<QuantityDialog>
        {
            { x => x.Quantity, 1 }
        };

        var dialogReference = await DialogService.ShowAsync<QuantityDialog>(null, parameters, options);
        // Awaiting Result suspends this method until the dialog closes, so the allocation changes
        // only afterwards.
        var result = await dialogReference.Result;

        if (result != null && result.Data != null && result.Data is decimal quantity)
        {
            documentLineAllocation.Quantity += quantity;
            DocumentLine.RecalculateQuantity();
        }
    }

    /// <summary>
    /// Unlike AddCustomQuantity, the dialog is seeded with the allocation's current quantity, and
    /// its result replaces that quantity instead of adding to it. An allocation at 5 set to 3 ends
    /// at 3.
    /// </summary>
    protected async Task SetQuantity(DocumentLineAllocationModel documentLineAllocation)
    {
        DialogOptions options = new DialogOptions { Position = DialogPosition.TopCenter };
        DialogParameters<QuantityDialog> parameters = new DialogParameters<QuantityDialog>
        {
            { x => x.Quantity, documentLineAllocation.Quantity }
        };

        var dialogReference = await DialogService.ShowAsync<QuantityDialog>(null, parameters, options);
        var result = await dialogReference.Result;

        if (result != null && result.Data != null && result.Data is decimal quantity)
        {
            documentLineAllocation.Quantity = quantity;
            DocumentLine.RecalculateQuantity();
        }
    }

    /// <summary>
    /// Quality control state belongs to the component, not to the given allocation: the dialog
    /// receives the current model, and a returned model replaces the field.
    /// </summary>
    protected async Task ShowQualityControl(DocumentLineAllocationModel documentLineAllocation)
    {
        DialogOptions options = new DialogOptions { Position = DialogPosition.TopCenter, MaxWidth = MaxWidth.ExtraSmall, FullWidth = true };
        DialogParameters<QualityControlDialog> parameters = new DialogParameters<QualityControlDialog>
        {
            { x => x.DummyQualityControlModel, DummyQualityControlModel }
        };

        var dialogReference = await DialogService.ShowAsync<QualityControlDialog>(null, parameters, options);
        var result = await dialogReference.Result;

        if (result != null && result.Data != null && result.Data is DummyQualityControlModel dummyQualityControlModel)
        {
            DummyQualityControlModel = dummyQualityControlModel;
        }
    }

    /// <summary>
    /// The order matters here. The allocation is removed first, so RecalculateQuantity sees the
    /// list without it. Then the card re-renders, and only after that is the parent notified with
    /// the updated line.
    /// </summary>
    protected void DeleteDocumentLineAllocation(DocumentLineAllocationModel documentLineAllocation)
    {
        DocumentLine.DocumentLineAllocations.Remove(documentLineAllocation);

        DocumentLine.RecalculateQuantity();

        StateHasChanged();

        // The call is null-conditional, so if the parent supplies no delegate, the deletion is
        // still applied to the line.
        OnDocumentLineAllocationDeleted?.Invoke(DocumentLine);
    }

    #endregion


    #region Rendering

    /// <summary>
    /// The markup is built by hand. Each sequence number is a fixed literal tied to its call site,
    /// and Blazor's diffing matches frames by these numbers. They must therefore never be computed
    /// at run time, and a new element needs its own number.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudCard>(0);
        // Attributes the parent passes that match no parameter are forwarded onto the card, ahead
        // of the fixed Class and Style set next.
        builder.AddMultipleAttributes(1, AdditionalAttributes);
        builder.AddComponentParameter(2, "Class", "mb-1 rounded-0");
        builder.AddComponentParameter(3, "Style", IsSelected ? "border: 2px solid gray" : "");
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(cardBuilder =>
        {
            cardBuilder.OpenComponent<MudCardContent>(5);
            cardBuilder.AddComponentParameter(6, "Style", "padding: 5px");
            // The card body is written by BuildCardContent inside the MudCardContent's own child
            // fragment.
            cardBuilder.AddAttribute(7, "ChildContent", (RenderFragment)BuildCardContent);
            cardBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void BuildCardContent(RenderTreeBuilder builder)
    {
        // Header with product name and add button
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "d-flex align-center justify-space-between");

        builder.OpenElement(10, "div");
        builder.OpenElement(11, "p");
        builder.AddAttribute(12, "class", "m-0");
        // If the product is null, AddContent renders no text, and the header still lays out the
        // add button on the right.
        builder.AddContent(13, DocumentLine.Product?.Name);
        builder.CloseElement();
        builder.CloseElement();

        if (!IsViewMode)
        {
            builder.OpenComponent<MudButton>(14);
            // The callback is created with this component as receiver, so this card re-renders
            // once the parent's handler has completed.
            builder.AddComponentParameter(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleAddDocumentLineAllocationClick));
            builder.AddComponentParameter(16, "Style", "min-width: 35px; height: 35px");
            builder.AddComponentParameter(17, "Class", "rounded-0");
            builder.AddAttribute(18, "ChildContent", (RenderFragment)(iconBuilder => iconBuilder.AddMarkupContent(19, "<i class=\"fa-sharp fa-light fa-plus\"></i>")));
            builder.CloseComponent();
        }

        builder.CloseElement();
        builder.AddMarkupContent(20, "\r\n        ");

        // Quantity against ordered quantity
        builder.OpenElement(21, "p");
        builder.AddAttribute(22, "class", "m-0");

        builder.OpenElement(23, "span");
        builder.AddAttribute(24, "style", "color: " + QuantityColor);
        // The 0.###### format drops trailing zeros, keeps up to six decimals and always uses a
        // dot, whatever the user's culture: 2.500 shows as 2.5 and 3 shows as 3.
        builder.AddContent(25, DocumentLine.Quantity.ToString("0.######", CultureInfo.InvariantCulture));
        builder.CloseElement();

        // The "/ ordered" part is omitted when the ordered quantity is zero or less, which matches
        // the black colour QuantityColor uses for a zero order.
        if (DocumentLine.OrderedQuantity > 0)
        {
            builder.AddMarkupContent(26, "<span>\r\n                    /\r\n                </span>\r\n                ");
            builder.OpenElement(27, "span");
            builder.AddContent(28, DocumentLine.OrderedQuantity.ToString("0.######", CultureInfo.InvariantCulture));
            builder.CloseElement();
        }

        builder.OpenElement(29, "span");
        // A non-breaking space keeps the unit name from wrapping apart from the number before it.
        builder.AddContent(30, "\u00A0");
        builder.AddContent(31, DocumentLine.UOM?.Name);
        builder.CloseElement();

        builder.CloseElement();
        builder.AddMarkupContent(32, "\r\n        ");

        // Allocations
        builder.OpenElement(33, "div");
        builder.AddAttribute(34, "class", "ml-1 mt-2");

        // A null allocation collection renders as an empty list instead of throwing.
        foreach (var documentLineAllocation in DocumentLine.DocumentLineAllocations ?? new ObservableCollection<DocumentLineAllocationModel>())
        {
            builder.OpenElement(35, "div");
            builder.AddAttribute(36, "class", "d-flex justify-space-between align-center mt-1");

            builder.OpenElement(37, "div");

            builder.OpenElement(38, "div");
            builder.AddAttribute(39, "class", "d-flex");
            builder.OpenElement(40, "div");
            builder.AddAttribute(41, "style", "font-weight: bold");
            builder.OpenElement(42, "span");
            // Uses the same invariant, trailing-zero-free format as the line quantity, so line and
            // allocation figures read alike.
            builder.AddContent(43, documentLineAllocation.Quantity.ToString("0.######", CultureInfo.InvariantCulture));
            builder.CloseElement();
            builder.AddMarkupContent(44, "\r\n                                ");
            builder.OpenElement(45, "span");
            builder.AddContent(46, documentLineAllocation.UOM?.Name);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(47, "\r\n\r\n                        ");

            // Packaging
            builder.OpenElement(48, "div");
            // Nothing is drawn when there is no packaging, but the empty div stays, so every row
            // has the same number of detail blocks.
            if (documentLineAllocation.ProductPackaging is not null)
            {
                builder.OpenElement(49, "span");
                builder.AddAttribute(50, "style", "font-weight: bold");
                builder.AddMarkupContent(51, "<i class=\"fa-sharp fa-light fa-box\"></i> ");
                builder.AddContent(52, documentLineAllocation.ProductPackaging.Name);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.AddMarkupContent(53, "\r\n\r\n\r\n                        ");

            // Handling unit
            builder.OpenElement(54, "div");
            // A missing handling unit still gets a grey pallet icon to mark it as unset, rather
            // than leaving the block blank.
            if (documentLineAllocation.DestinationHandlingUnit is null)
            {
                builder.AddMarkupContent(55, "<span><i class=\"fa-sharp fa-light fa-pallet-boxes\" style=\"color: gray\"></i></span>");
            }
            else
            {
                builder.OpenElement(56, "span");
                builder.AddMarkupContent(57, "<i class=\"fa-sharp fa-light fa-pallet-boxes\"></i> ");
                builder.AddContent(58, documentLineAllocation.DestinationHandlingUnit.HandlingUnitIdentifier);
                builder.CloseElement();
            }
            builder.CloseElement();

            // Lot
            if (documentLineAllocation.Product.StockTrackingType.Code == "lot")
            {
                // Reached only for lot-tracked products. Deliveries show the lot's own Code, and
                // every other operation type shows the supplier's lot code. In both cases a
                // missing lot or a blank code gives a grey barcode icon.
                if (OperationType.Code == OperationTypeCode.Delivery)
                {
                    builder.OpenElement(59, "div");
                    if (documentLineAllocation.Lot is null || string.IsNullOrWhiteSpace(documentLineAllocation.Lot.Code))
                    {
                        builder.AddMarkupContent(60, "<span><i class=\"fa-sharp fa-light fa-barcode mr-1\" style=\"color: gray\"></i></span>");
                    }
                    else
                    {
                        builder.OpenElement(61, "span");
                        builder.AddMarkupContent(62, "<i class=\"fa-sharp fa-light fa-barcode mr-1\"></i> ");
                        builder.AddContent(63, documentLineAllocation.Lot.Code);
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(64, "div");
                    if (documentLineAllocation.Lot is null || string.IsNullOrWhiteSpace(documentLineAllocation.Lot.SupplierLotCode))
                    {
                        builder.AddMarkupContent(65, "<span><i class=\"fa-sharp fa-light fa-barcode mr-1\" style=\"color: gray\"></i></span>");
                    }
                    else
                    {
                        builder.OpenElement(66, "span");
                        builder.AddMarkupContent(67, "<i class=\"fa-sharp fa-light fa-barcode mr-1\"></i> ");
                        builder.AddContent(68, documentLineAllocation.Lot.SupplierLotCode);
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                }
            }

            // Raw eggs: lay date and producer
            if (documentLineAllocation.Product.ProductType.Code == "rawegg")
            {
                // Lay date and producer are checked independently, so a lot with a producer but no
                // lay date shows the producer value next to a grey calendar icon.
                builder.OpenElement(69, "div");
                if (documentLineAllocation.Lot?.LayDate != null)
                {
                    builder.OpenElement(70, "span");
                    builder.AddMarkupContent(71, "<i class=\"fa-sharp fa-light fa-calendar mr-1\"></i> ");
                    // The "d" format uses the current culture's short date pattern, unlike the
                    // invariant formatting used for quantities.
                    builder.AddContent(72, documentLineAllocation.Lot?.LayDate?.ToString("d"));
                    builder.CloseElement();
                }
                else
                {
                    builder.AddMarkupContent(73, "<span><i class=\"fa-sharp fa-light fa-calendar mr-1\" style=\"color: gray\"></i></span>");
                }
                builder.CloseElement();

                builder.OpenElement(74, "div");
                if (!string.IsNullOrWhiteSpace(documentLineAllocation.Lot?.EggProducerCode))
                {
                    builder.OpenElement(75, "span");
                    builder.AddMarkupContent(76, "<i class=\"fa-sharp fa-light fa-egg mr-1\"></i> ");
                    builder.AddContent(77, documentLineAllocation.Lot?.EggProducerCode);
                    builder.CloseElement();
                }
                else
                {
                    builder.AddMarkupContent(78, "<span><i class=\"fa-sharp fa-light fa-egg mr-1\" style=\"color: gray\"></i></span>");
                }
                builder.CloseElement();
            }

            // Packaged eggs: best before date
            if (documentLineAllocation.Product.ProductType.Code == "packagedegg")
            {
                // Unlike the other details, the best-before span goes straight into the
                // allocation's details block, without a wrapping div of its own.
                if (documentLineAllocation.Lot?.BestBeforeDate != null)
                {
                    builder.OpenElement(79, "span");
                    builder.AddMarkupContent(80, "<i class=\"fa-sharp fa-light fa-calendar mr-1\"></i> ");
                    builder.AddContent(81, documentLineAllocation.Lot?.BestBeforeDate?.ToString("d"));
                    builder.CloseElement();
                }
                else
                {
                    builder.AddMarkupContent(82, "<span><i class=\"fa-sharp fa-light fa-calendar mr-1\" style=\"color: gray\"></i></span>");
                }
            }

            // Closes this allocation's details column; the actions column that follows sits beside
            // it in the same row.
            builder.CloseElement();
            builder.AddMarkupContent(83, "\r\n\r\n\r\n\r\n                    \r\n\r\n\r\n\r\n                    \r\n                    ");

            // Allocation actions
            builder.OpenElement(84, "div");
            builder.AddAttribute(85, "class", "d-flex");

            if (!IsViewMode)
            {
                // Duplicate is offered only for receipts, and it is disabled until the allocation
                // has a destination handling unit.
                if (OperationType.Code == OperationTypeCode.Receipt)
                {
                    builder.OpenComponent<MudButton>(86);
                    builder.AddComponentParameter(87, "Variant", Variant.Filled);
                    builder.AddComponentParameter(88, "Size", Size.Small);
                    builder.AddComponentParameter(89, "Style", "min-width: 35px; height: 35px; background-color: #1b6ec2");
                    builder.AddComponentParameter(90, "Class", "p-1 rounded-0");
                    // The lambda captures the foreach variable. Each iteration of a C# foreach has
                    // its own variable, so every button targets its own allocation.
                    builder.AddComponentParameter(91, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) => HandleDuplicateDocumentLineAllocationClick(documentLineAllocation)));
                    builder.AddComponentParameter(92, "Disabled", documentLineAllocation.DestinationHandlingUnit is null);
                    builder.AddAttribute(93, "ChildContent", (RenderFragment)(iconBuilder => iconBuilder.AddMarkupContent(94, "<i class=\"fa-sharp fa-light fa-clone\"></i>")));
                    builder.CloseComponent();
                }

                // Edit is offered for every operation type whenever the card is not in view mode.
                builder.OpenComponent<MudButton>(95);
                builder.AddComponentParameter(96, "Variant", Variant.Filled);
                builder.AddComponentParameter(97, "Size", Size.Small);
                builder.AddComponentParameter(98, "Style", "min-width: 35px; height: 35px");
                builder.AddComponentParameter(99, "Class", "p-1 ml-2 rounded-0");
                builder.AddComponentParameter(100, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) => HandleEditDocumentLineAllocationClick(documentLineAllocation)));
                builder.AddAttribute(101, "ChildContent", (RenderFragment)(iconBuilder => iconBuilder.AddMarkupContent(102, "<i class=\"fa-sharp fa-light fa-pen-to-square\"></i>")));
                builder.CloseComponent();

                builder.OpenComponent<MudButton>(103);
                builder.AddComponentParameter(104, "Variant", Variant.Filled);
                builder.AddComponentParameter(105, "Size", Size.Small);
                builder.AddComponentParameter(106, "Style", "min-width: 35px; height: 35px; background-color: #a50d0d");
                builder.AddComponentParameter(107, "Class", "p-1 ml-3 rounded-0");
                // Deletion is carried out here, not forwarded through an EventCallback like edit
                // and duplicate; the parent only learns of it afterwards through
                // OnDocumentLineAllocationDeleted.
                builder.AddComponentParameter(108, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) => DeleteDocumentLineAllocation(documentLineAllocation)));
                builder.AddAttribute(109, "ChildContent", (RenderFragment)(iconBuilder => iconBuilder.AddMarkupContent(110, "<i class=\"fa-sharp fa-light fa-trash\"></i>")));
                builder.CloseComponent();
            }

            builder.CloseElement();
            // Closes the allocation row that holds the details and actions columns.
            builder.CloseElement();
        }

        // Closes the allocations container that was opened before the loop.
        builder.CloseElement();
    }

    #endregion
}
