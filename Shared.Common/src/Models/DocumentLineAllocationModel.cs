/*
 * Exposes one DocumentLineAllocation to editing code without copying it. Every setter writes
 * straight into the entity, so GetEntity returns the allocation with all edits in it. Navigation
 * setters set both the object and its id, and a null value clears the id, which keeps each pair in
 * step. UomOptions comes from the product, and SelectedUomOption ties the allocation's UOM to the
 * factor stored with it.
 */
using Shared.Common.Entities;
using Shared.Common.ValueObjects;

namespace Shared.Common.Models;

/// <summary>
/// Edits one allocation in place: every property reads and writes the wrapped entity. An id reads
/// the navigation first, so an allocation given only its navigation answers by that id too.
/// </summary>
public class DocumentLineAllocationModel
{
    private readonly DocumentLineAllocation _documentLineAllocation;

    public DocumentLineAllocationModel(DocumentLineAllocation documentLineAllocation)
    {
        _documentLineAllocation = documentLineAllocation;
    }

    public decimal Quantity
    {
        get => _documentLineAllocation.Quantity;
        set => _documentLineAllocation.Quantity = value;
    }

    public UOM? UOM
    {
        get => _documentLineAllocation.UOM;
        set
        {
            _documentLineAllocation.UOM = value;
            // The id is taken from the value, so assigning null clears UOMId together with the
            // navigation.
            _documentLineAllocation.UOMId = value?.Id;
        }
    }

    public Product Product
    {
        get => _documentLineAllocation.Product;
        set
        {
            _documentLineAllocation.Product = value;
            _documentLineAllocation.ProductId = value?.Id;
        }
    }

    public Guid? ProductId => _documentLineAllocation.Product?.Id ?? _documentLineAllocation.ProductId;

    public Lot? Lot
    {
        get => _documentLineAllocation.Lot;
        set
        {
            _documentLineAllocation.Lot = value;
            _documentLineAllocation.LotId = value?.Id;
        }
    }

    public Guid? LotId => _documentLineAllocation.Lot?.Id ?? _documentLineAllocation.LotId;

    public ProductPackaging? ProductPackaging
    {
        get => _documentLineAllocation.ProductPackaging;
        set
        {
            _documentLineAllocation.ProductPackaging = value;
            _documentLineAllocation.ProductPackagingId = value?.Id;
        }
    }

    public Location? OriginLocation
    {
        get => _documentLineAllocation.OriginLocation;
        set
        {
            _documentLineAllocation.OriginLocation = value;
            _documentLineAllocation.OriginLocationId = value?.Id;
        }
    }

    public Guid? OriginLocationId => _documentLineAllocation.OriginLocation?.Id ?? _documentLineAllocation.OriginLocationId;

    public HandlingUnit? OriginHandlingUnit
    {
        get => _documentLineAllocation.OriginHandlingUnit;
        set
        {
            _documentLineAllocation.OriginHandlingUnit = value;
            _documentLineAllocation.OriginHandlingUnitId = value?.Id;
        }
    }

    public Guid? OriginHandlingUnitId => _documentLineAllocation.OriginHandlingUnit?.Id ?? _documentLineAllocation.OriginHandlingUnitId;

    public HandlingUnit? DestinationHandlingUnit
    {
        get => _documentLineAllocation.DestinationHandlingUnit;
        set
        {
            _documentLineAllocation.DestinationHandlingUnit = value;
            _documentLineAllocation.DestinationHandlingUnitId = value?.Id;
        }
    }

    public Guid? EggSizeId => _documentLineAllocation.EggSize?.Id ?? _documentLineAllocation.EggSizeId;

    public Guid? OutputLotId => _documentLineAllocation.OutputLot?.Id ?? _documentLineAllocation.OutputLotId;

    /// <summary>
    /// Read-only: this model offers no way to change the batch.
    /// </summary>
    public ProductionBatch? ProductionBatch => _documentLineAllocation.ProductionBatch;

    /// <summary>Where the allocation takes its stock from: location, container and lot.</summary>
    public string OriginName => string.Join(" / ", new[]
    {
        OriginLocation?.Name,
        OriginHandlingUnit?.HandlingUnitIdentifier,
        Lot?.Code
    }.Where(x => !string.IsNullOrWhiteSpace(x)));

    /// <summary>
    /// Recomputed from Product on every read rather than cached.
    /// </summary>
    public List<UomOption> UomOptions => UomOption.ForProduct(Product);

    public UomOption? SelectedUomOption
    {
        // Found by comparing the option's UOM id with the current UOM's id; null when no option
        // matches.
        get => UomOptions.FirstOrDefault(x => x.Uom.Id == UOM?.Id);
        set
        {
            // The UOM and the factor are set together. RecalculateQuantity multiplies Quantity by
            // this factor, so with an option of factor 6, a quantity of 2 counts as 12 of the
            // product's own unit. Clearing the option resets the factor to 1.
            UOM = value?.Uom;
            _documentLineAllocation.UOMFactor = value?.Factor ?? decimal.One;
        }
    }

    /// <summary>
    /// Returns the wrapped entity itself, already holding every edit made through this model.
    /// </summary>
    public DocumentLineAllocation GetEntity() => _documentLineAllocation;
}
