/*
 * Edits one allocation of a document line: its quantity, lot, packaging, unit of measure and
 * origin and destination handling units. On initialization it checks the required parameters,
 * registers a scan handler with the parent, looks up the pallet handling unit type and the
 * company, and wraps the allocation in a model. For outgoing, internal and external documents it
 * loads the stock levels of the product at the document's origin location, builds lot and
 * packaging lists from them, and rebinds the allocation's lot and packaging to those list entries.
 * Other documents instead collect matching egg producer codes from the supplier's laying houses.
 * Scanned text passes through a single-entry guard into GS1-128 parsing, and Confirm closes the
 * dialog only after Validate passes.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using MudBlazor;
using Shared.Client.Services;
using Shared.Common.Enums;
using Shared.Common.Entities;
using Shared.Common.Filters;
using Shared.Common.Models;
using Shared.Util;
using Shared.Common.ValueObjects;
using Shared.Common.Validators;
using Shared.Interfaces;

namespace Server.Client.Dialogs
{
    public partial class DocumentLineAllocationDetailDialog
    {
        [Inject] IUOMService UOMService { get; set; } = default!;
        [Inject] ISupplierService SupplierService { get; set; } = default!;
        [Inject] ISequenceCounterService SequenceCounterService { get; set; } = default!;
        [Inject] ISnackbar Snackbar { get; set; } = default!;
        [Inject] ILotService LotService { get; set; } = default!;
        [Inject] IJSRuntime JSRuntime { get; set; } = default!;
        [Inject] IInventoryService InventoryService { get; set; } = default!;
        [Inject] IHandlingUnitTypeService HandlingUnitTypeService { get; set; } = default!;
        [Inject] IHandlingUnitService HandlingUnitService { get; set; } = default!;
        [Inject] IDialogService DialogService { get; set; } = default!;
        [Inject] ICompanyService CompanyService { get; set; } = default!;

        [CascadingParameter]
        IMudDialogInstance MudDialog { get; set; } = default!;

        [Parameter, EditorRequired]
        public required Document Document { get; set; }

        [Parameter, EditorRequired]
        public required DocumentLine DocumentLine { get; set; }

        [Parameter, EditorRequired]
        public required DocumentLineAllocation DocumentLineAllocation { get; set; }

        [Parameter, EditorRequired]
        public required List<HandlingUnit> HandlingUnits { get; set; }

        [Parameter, EditorRequired]
        public required BarcodeProcessor BarcodeProcessor { get; set; }

        [Parameter]
        public Action<Func<string, Task>> RegisterTextInputHandler { get; set; }

        /// <summary>
        /// Set to 1 while a scan is being processed and back to 0 afterwards;
        /// TryProcessBarcodeAsync swaps it atomically, so a scan that arrives during another is
        /// dropped rather than queued.
        /// </summary>
        int _isProcessingBarcode = 0;

        protected EggProducerCodeValidator EggProducerCodeValidator { get; } = new EggProducerCodeValidator();
        protected DocumentLineAllocationValidator DocumentLineAllocationValidator { get; } = new DocumentLineAllocationValidator();
        protected LotValidator LotValidator { get; } = new LotValidator();
        /// <summary>
        /// Lots and ProductPackagings are built from AllStockLevels; OnInitializedAsync and
        /// ChangeStockLevel look up stock-level objects here by Id so the allocation holds the same
        /// instances these lists hold.
        /// </summary>
        protected List<Lot> Lots = new List<Lot>();
        protected List<StockLevel> AllStockLevels = new List<StockLevel>();
        /// <summary>
        /// Filled only by RefreshEggProducerCodes, which runs only for documents that do not draw
        /// from stock.
        /// </summary>
        List<string> EggProducerCodes = new List<string>();

        List<ProductPackaging> ProductPackagings = new List<ProductPackaging>();

        Company _company;
        HandlingUnitType _palletHandlingUnitType;

        protected DocumentLineAllocationModel DocumentLineAllocationModel { get; set; }

        /// <summary>
        /// Ordered (or initial) quantity minus the current one; for example, ordered 10 with 7
        /// allocated gives 3, and over-allocating 12 gives -2.
        /// </summary>
        protected decimal QuantityDifference
        {
            get
            {
                return OriginalQuantity - DocumentLineAllocation.Quantity;
            }
        }

        /// <summary>
        /// Returns a non-breaking space rather than "0" or an empty string when there is no
        /// difference, so whatever shows it still has a character.
        /// </summary>
        private string QuantityDifferenceStr
        {
            get
            {
                return QuantityDifference == 0 ? "\u00A0" : QuantityDifference.ToString("R");
            }
        }

        /// <summary>
        /// Set once at the end of OnInitializedAsync: the line's ordered quantity, or the
        /// allocation's starting quantity when nothing was ordered.
        /// </summary>
        decimal OriginalQuantity;
        /// <summary>
        /// True for outgoing, internal and external documents; it gates the stock loading, the
        /// quantity clamping in AfterQuantityChanged and the availability check in Validate.
        /// </summary>
        bool isSourceStock = false;

        /// <summary>
        /// Keeps the model quantity within the matching stock level and the destination unit
        /// consistent with it. Example with 24 in unit A: entering 30 clamps to 24; entering
        /// exactly 24 makes A the destination as well; entering 10 while A is the destination
        /// clears the destination, because A is only partly taken.
        /// </summary>
        private void AfterQuantityChanged()
        {
            if (!this.isSourceStock)
            {
                return;
            }

            if (DocumentLineAllocationModel?.OriginHandlingUnit == null)
            {
                return;
            }

            // Matching is on handling unit, lot and packaging ids; two nulls compare equal, so a
            // model without a lot matches stock levels without a lot.
            var stockLevel = AllStockLevels.FirstOrDefault(x =>
                                            x.HandlingUnit?.Id == DocumentLineAllocationModel.OriginHandlingUnit?.Id &&
                                            x.Lot?.Id == DocumentLineAllocationModel.Lot?.Id &&
                                            x.ProductPackaging?.Id == DocumentLineAllocationModel.ProductPackaging?.Id
                                            );

            if (stockLevel == null)
            {
                return;
            }

            // Clamping happens in this branch only, so a clamp to the full amount does not also
            // set the destination in the same call; that happens on a later call with the equal
            // quantity.
            if (DocumentLineAllocationModel.Quantity > stockLevel.Quantity)
            {
                DocumentLineAllocationModel.Quantity = stockLevel.Quantity;
            }
            else if (DocumentLineAllocationModel.Quantity == stockLevel.Quantity)
            {
                if (DocumentLineAllocationModel.OriginHandlingUnit?.Id == DocumentLineAllocationModel.DestinationHandlingUnit?.Id)
                {
                    return;
                }

                // The whole container is taken, so it becomes its own destination.
                DocumentLineAllocationModel.DestinationHandlingUnit = DocumentLineAllocationModel.OriginHandlingUnit;
            }
            else
            {
                if (DocumentLineAllocationModel.OriginHandlingUnit?.Id == DocumentLineAllocationModel.DestinationHandlingUnit?.Id)
                {
                    DocumentLineAllocationModel.DestinationHandlingUnit = null;
                }
            }
        }

        /// <summary>
        /// Returns the stock level picked in a full-screen search dialog limited to the product and
        /// the document's origin location, or null when there is no model, no origin location or
        /// the dialog gives no data.
        /// </summary>
        private async Task<StockLevel> SearchStockLevel()
        {
            if (DocumentLineAllocationModel == null)
            {
                return null;
            }

            if (Document.OriginLocation == null)
            {
                return null;
            }

            var dialogParameters = new DialogParameters<StockLevelSearchDialog>();

            var dialogOptions = new DialogOptions
            {
                FullScreen = true
            };

            // Both ids are read with .Value, so the product and the origin location must already
            // have ids or this throws.
            var filter = new InventoryFilter
            {
                ProductIds = [DocumentLineAllocationModel.Product.Id.Value],
                LocationIds = [Document.OriginLocation.Id.Value],
            };

            dialogParameters.Add(x => x.InventoryFilter, filter);

            var dialog = await DialogService.ShowAsync<StockLevelSearchDialog>(null, dialogParameters, dialogOptions);

            var result = await dialog.Result;

            if (result == null || result.Data == null)
            {
                return null;
            }

            return result.Data as StockLevel;
        }

        /// <summary>
        /// Copies the picked stock level's location, lot, packaging, handling unit and unit of
        /// measure into the model; nothing changes when the search returns null.
        /// </summary>
        protected async Task ChangeStockLevel()
        {
            if (DocumentLineAllocationModel == null)
            {
                return;
            }

            var stockLevel = await SearchStockLevel();

            if (stockLevel == null)
            {
                return;
            }

            // fill origin allocation properties
            DocumentLineAllocationModel.OriginLocation = stockLevel.Location;
            // Lot and packaging are resolved by Id against the local lists rather than taken from
            // the stock level, and become null when the list has no such entry.
            DocumentLineAllocationModel.Lot = stockLevel.Lot == null ? null : Lots.FirstOrDefault(x => x.Id == stockLevel.Lot.Id);
            DocumentLineAllocationModel.ProductPackaging = stockLevel.ProductPackaging == null ? null : ProductPackagings.FirstOrDefault(x => x.Id == stockLevel.ProductPackaging.Id);
            DocumentLineAllocationModel.OriginHandlingUnit = stockLevel.HandlingUnit;
            DocumentLineAllocationModel.UOM = stockLevel.UOM;

            if (stockLevel.HandlingUnit != null)
            {
                // When the stock sits in a handling unit, everything in that unit is fetched;
                // exactly one stock level means the unit holds only this stock, so the whole unit
                // becomes the destination with its full quantity. With two or more levels the
                // destination and quantity are left as they were.
                var originInventory = await InventoryService.GetStockLevelsAsync(new InventoryFilter { HandlingUnitId = stockLevel.HandlingUnit.Id }, true);

                if (originInventory.Count == 1)
                {
                    DocumentLineAllocationModel.DestinationHandlingUnit = stockLevel.HandlingUnit;
                    DocumentLineAllocationModel.Quantity = originInventory[0].Quantity;
                }
            }
        }

        /// <summary>
        /// Registered with the parent through RegisterTextInputHandler; it re-renders only when a
        /// scan was actually applied.
        /// </summary>
        private async Task HandleTextInputAsync(string text)
        {
            var processed = await this.TryProcessBarcodeAsync(text);

            if (processed)
            {
                this.StateHasChanged();
            }
        }

        private async Task<bool> TryProcessBarcodeAsync(string barcode)
        {
            // Exchange returns the previous value, so 1 means another scan is still in flight and
            // this one is discarded with false.
            if (Interlocked.Exchange(ref this._isProcessingBarcode, 1) == 1)
            {
                return false;
            }

            try
            {
                return await this.ProcessBarcodeAsync(barcode);
            }
            finally
            {
                // Reset in finally so an exception inside processing cannot leave the guard stuck
                // at 1.
                Volatile.Write(ref this._isProcessingBarcode, 0);
            }
        }

        /// <summary>
        /// Applies GS1-128 data to the allocation on incoming documents only; false means nothing
        /// was applied, including when the processor resolves the text to a product id.
        /// </summary>
        protected async Task<bool> ProcessBarcodeAsync(string barcodeText)
        {
            try
            {
                if (Document.DocumentType?.OperationType == null)
                {
                    Snackbar.Add("OperationType is null", Severity.Error, c => c.SnackbarVariant = Variant.Filled);
                    return false;
                }

                if (Document.DocumentType.OperationType != OperationType.Incoming)
                {
                    return false;
                }

                var result = await BarcodeProcessor.ProcessIncoming(barcodeText, Document.Supplier?.Id);

                if (result.ProductId != null)
                {
                    return false;
                }

                if (result.BarcodeType != BarcodeType.Gs1128 || result.Gs1Data == null)
                {
                    return false;
                }

                // Preenche a quantidade pedida
                int? qty = result.Gs1Data.TradeItemCount ?? result.Gs1Data.VariableCount;
                // Trade item count wins over variable count, and it is only written when the
                // quantity is still zero, so a typed quantity is not overwritten: a count of 12
                // turns 0 into 12 but leaves 5 as 5.
                if (DocumentLineAllocation.Quantity == 0 && qty != null && qty > 0)
                {
                    DocumentLineAllocation.Quantity = (decimal)qty;
                }

                // With no lot there is nothing more to fill, yet the scan still counts as
                // processed and triggers a re-render.
                if (DocumentLineAllocation.Lot == null)
                {
                    return true;
                }

                if (!string.IsNullOrWhiteSpace(result.Gs1Data.BatchOrLot))
                {
                    DocumentLineAllocation.Lot.SupplierLotCode = result.Gs1Data.BatchOrLot;
                }

                // The best-before date is copied only when the lot tracks one and the barcode
                // carries one; otherwise the existing date stays.
                if (DocumentLineAllocation.Lot.HasBestBeforeDate)
                {
                    if (result.Gs1Data.BestBeforeDate is not null)
                    {
                        DocumentLineAllocation.Lot.BestBeforeDate = result.Gs1Data.BestBeforeDate;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // log the ex
                Console.WriteLine($"Exception in ProcessBarcodeAsync: {ex}");  
                Console.WriteLine("Error processing barcode: " + ex.Message + "\n" + ex.StackTrace);
                Snackbar.Add("Erro interno ao ler codigo barras: " + ex.Message, Severity.Error, c => c.SnackbarVariant = Variant.Filled);
                return false;
            }

        }

        protected override async Task OnInitializedAsync()
        {
            // With any required object missing the dialog reports an error and closes before any
            // service is called.
            if (Document == null || DocumentLine == null || DocumentLineAllocation == null)
            {
                Snackbar.Add("Erro interno", Severity.Error, c => c.SnackbarVariant = Variant.Filled);
                this.MudDialog.Close();
                return;
            }

            // Register the text input handler.
            this.RegisterTextInputHandler?.Invoke(text => HandleTextInputAsync(text));

            // First throws when no handling unit type has the pallet code, which fails
            // initialization.
            var handlingUnitTypes = await HandlingUnitTypeService.GetAllAsync();
            _palletHandlingUnitType = handlingUnitTypes.First((handlingUnitType) => handlingUnitType.Code == HandlingUnitType.PalletCode);

            _company = await CompanyService.GetAsync();

            DocumentLineAllocationModel = new DocumentLineAllocationModel(DocumentLineAllocation);

            // This reads DocumentType.OperationType without a null check, so the document type
            // must be set here.
            isSourceStock = Document.DocumentType.OperationType == OperationType.Outgoing ||
                            Document.DocumentType.OperationType == OperationType.Internal ||
                            Document.DocumentType.OperationType == OperationType.External;

            if (isSourceStock)
            {
                // Order matters: RefreshLots and RefreshProductPackagings read AllStockLevels, so
                // the stock levels must be loaded first.
                await RefreshAllStockLevels();
                await RefreshLots();
                await RefreshProductPackagings();

                // A lot without an Id is discarded before the lookup below.
                if (DocumentLineAllocation.Lot != null && DocumentLineAllocation.Lot.Id == null)
                {
                    DocumentLineAllocation.Lot = null;
                }


                if (DocumentLineAllocation.Lot != null)
                {
                    Console.WriteLine($"DocumentLineAllocation.Lot.Id: {DocumentLineAllocation.Lot.Id}");
                    foreach (var availableLot in Lots)
                    {
                        Console.WriteLine($"availableLot.Id: {availableLot.Id}");
                    }

                    // Rebinds the lot to the list entry with the same Id; a lot with no stock at
                    // the origin location becomes null.
                    DocumentLineAllocation.Lot = Lots.FirstOrDefault(x => x.Id == DocumentLineAllocation.Lot.Id);
                }


                if (DocumentLineAllocation.ProductPackaging != null)
                {
                    DocumentLineAllocation.ProductPackaging = ProductPackagings.FirstOrDefault(x => x.Id == DocumentLineAllocation.ProductPackaging.Id);
                }


            }
            else
            {
                RefreshEggProducerCodes();
            }

            // For example, ordered 0 with an allocation of 5 gives 5; ordered 8 gives 8 whatever
            // is allocated.
            OriginalQuantity = DocumentLine.OrderedQuantity == 0 ? DocumentLineAllocation.Quantity : DocumentLine.OrderedQuantity;

            StateHasChanged();
        }



        /// <summary>
        /// Requires the model's ProductId and the document's origin location Id to be set, since
        /// both are read with .Value.
        /// </summary>
        private async Task RefreshAllStockLevels()
        {
            var filter = new InventoryFilter
            {
                ProductIds = [DocumentLineAllocationModel.ProductId.Value],
                LocationIds = [Document.OriginLocation.Id.Value],
            };

            var result = await InventoryService.GetStockLevelsAsync(filter, true);

            AllStockLevels = result;
        }

        private async Task RefreshLots()
        {

            // DistinctBy keeps the first stock level's lot for each Id, so a lot spread over
            // several handling units appears once.
            Lots = AllStockLevels
                    .Where(x => x.Lot != null)
                    .Select(x => x.Lot)
                    .DistinctBy(x => x.Id)
                    .ToList();
        }

        private async Task RefreshProductPackagings()
        {

            ProductPackagings = AllStockLevels
                                .Where(x => x.ProductPackaging != null)
                                .Select(x => x.ProductPackaging)
                                .DistinctBy(x => x.Id)
                                .ToList();
        }

        /// <summary>
        /// Collects laying-house codes only for lot-tracked products on non-outgoing documents
        /// whose lot does not ignore the producer code and whose product has an egg production
        /// system.
        /// </summary>
        private void RefreshEggProducerCodes()
        {

            if (DocumentLineAllocation.Product.StockTrackingType.Code != "lot")
            {
                return;
            }

            if (Document.DocumentType.OperationType == OperationType.Outgoing)
            {
                return;
            }

            if (DocumentLineAllocation.Lot.EggProducerCodeRequirement == PropertyRequirement.Ignore)
            {
                return;
            }

            if (DocumentLineAllocation.Product.EggProductionSystem == null)
            {
                return;
            }

            var eggProductionSystem = DocumentLineAllocation.Product.EggProductionSystem;

            var supplierLayingHouses = Document.Supplier?.SupplierLayingHouses ?? [];

            foreach (var supplierLayingHouse in supplierLayingHouses)
            {
                var eggProducerCode = supplierLayingHouse.EggProducerCode;

                // Codes that fail the validator are skipped first, so only validated codes reach
                // the first-character comparison.
                var validationResult = EggProducerCodeValidator.Validate(eggProducerCode);
                if (!validationResult)
                {
                    continue;
                }

                // The code's first character must equal the production system code as text; for
                // example, system code 2 keeps only codes starting with "2".
                if (eggProductionSystem.Code.ToString() != eggProducerCode.Substring(0, 1))
                {
                    continue;
                }

                EggProducerCodes.Add(supplierLayingHouse.EggProducerCode);
            }
        }

        /// <summary>
        /// Returns the code entered in the dialog, or null when the dialog gives no data.
        /// </summary>
        private async Task<string> ShowEggProducerCodeDialog(EggProductionSystem eggProductionSystem)
        {
            var dialogOptions = new DialogOptions
            {
                Position = DialogPosition.TopCenter,
            };

            var dialogParameters = new DialogParameters<NewEggProducerCodeDialog>
            {
                { x => x.EggProductionSystem, eggProductionSystem }
            };

            var dialog = await DialogService.ShowAsync<NewEggProducerCodeDialog>(null, dialogParameters, dialogOptions);

            var result = await dialog.Result;

            if (result == null || result.Data == null)
            {
                return null;
            }

            return result.Data as string;
        }

        private void SetQuantity(decimal quantity)
        {
            DocumentLineAllocation.Quantity = quantity;

            StateHasChanged();
        }

        /// <summary>
        /// Never goes below zero: 3 adjusted by -5 gives 0, not -2.
        /// </summary>
        private void AdjustQuantity(decimal quantity)
        {
            DocumentLineAllocation.Quantity = Math.Max(DocumentLineAllocation.Quantity + quantity, 0);

            StateHasChanged();
        }

        /// <summary>
        /// Saves the new laying house on a freshly loaded supplier first; the document's supplier
        /// and the lot are updated only after SaveAsync returns, so a failed save leaves them
        /// untouched and only shows an error.
        /// </summary>
        private async Task AddSupplierLayingHouse()
        {
            StateHasChanged();

            if (Document.Supplier?.SupplierLayingHouses == null)
            {
                return;
            }

            if (DocumentLineAllocation.Lot == null)
            {
                return;
            }

            if (DocumentLineAllocation.Product?.EggProductionSystem == null)
            {
                return;
            }

            var eggProducerCode = await ShowEggProducerCodeDialog(DocumentLineAllocation.Product.EggProductionSystem);

            if (eggProducerCode == null)
            {
                return;
            }

            try
            {
                var newSupplierLayingHouse = new SupplierLayingHouse
                {
                    SupplierId = Document.Supplier.Id,
                    EggProducerCode = eggProducerCode
                };

                var supplier = await SupplierService.FindByIdAsync(Document.Supplier.Id.Value, SupplierUtil.Includes);

                supplier.SupplierLayingHouses.Add(newSupplierLayingHouse);

                await SupplierService.SaveAsync(supplier);

                Document.Supplier.SupplierLayingHouses.Add(newSupplierLayingHouse);

                DocumentLineAllocation.Lot.EggProducerCode = eggProducerCode;
            }
            catch (Exception ex)
            {
                Snackbar.Add("Erro ao adicionar código de produtor: " + ex.Message, Severity.Error, c => c.SnackbarVariant = Variant.Filled);
                return;
            }

            StateHasChanged();

        }

        /// <summary>
        /// Closes the dialog without passing the allocation back.
        /// </summary>
        private void Cancel()
        {
            MudDialog.Close();
        }

        /// <summary>
        /// Checks run in order: unit of measure, positive quantity, lot attributes when a lot is
        /// set, then stock availability for documents that draw from stock; the first failure shows
        /// its message and stops.
        /// </summary>
        private bool Validate()
        {
            if (DocumentLineAllocation.UOM == null)
            {
                Snackbar.Add("Unidade inválida ou vazia", Severity.Error, c => c.SnackbarVariant = Variant.Filled);
                return false;
            }


            if (DocumentLineAllocation.Quantity <= 0)
            {
                Snackbar.Add("Quantidade inválida ou vazia", Severity.Error, c => c.SnackbarVariant = Variant.Filled);
                return false;
            }


            // A lot must pass attribute validation; the stock check below then applies with or
            // without a lot.
            if (DocumentLineAllocation.Lot != null)
            {
                var validationResult = LotValidator.ValidateAttributes(DocumentLineAllocation.Lot);

                if (!validationResult.IsValid)
                {
                    Snackbar.Add(validationResult.Reason, Severity.Error, c => c.SnackbarVariant = Variant.Filled);
                    return false;
                }
            }

            // The query is lazy and is only evaluated by the Sum below.
            var selectedStockLevel = AllStockLevels
                                    .Where(x => x.HandlingUnit?.Id == DocumentLineAllocation.OriginHandlingUnit?.Id &&
                                                x.Lot?.Id == DocumentLineAllocation.Lot?.Id &&
                                                x.ProductPackaging?.Id == DocumentLineAllocation.ProductPackaging?.Id
                                                );

            if (isSourceStock)
            {
                // Sums Available over all matching stock levels, so two matches with 4 and 6
                // available allow up to 10.
                if (selectedStockLevel.Sum(x => x.Available) < DocumentLineAllocation.Quantity)
                {
                    Snackbar.Add("Não existe quantidade suficiente em stock", Severity.Error, c => c.SnackbarVariant = Variant.Filled);
                    return false;
                }

            }

            return true;
        }

        /// <summary>
        /// On success the dialog closes with an Ok result carrying the edited allocation object
        /// itself.
        /// </summary>
        private void Confirm()
        {
            if (!Validate())
            {
                return;
            }

            MudDialog.Close(DialogResult.Ok(DocumentLineAllocation));
        }
    }
}
