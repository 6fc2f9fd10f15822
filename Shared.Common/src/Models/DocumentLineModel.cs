using System.Collections.ObjectModel;
using Shared.Common.Entities;
using Shared.Common.Enums;
using Shared.Common.ValueObjects;

namespace Shared.Common.Models;

/// <summary>
/// Edits one document line in place. Allocations added to or removed from the model's collection
/// are added to or removed from the line itself.
/// </summary>
public class DocumentLineModel
{
    private readonly DocumentLine _documentLine;

    public DocumentLineModel(DocumentLine documentLine)
    {
        _documentLine = documentLine;
        DocumentLineAllocations = new(documentLine.DocumentLineAllocations.Select(x => new DocumentLineAllocationModel(x)));
        DocumentLineAllocations.CollectionChanged += (_, _) =>
            _documentLine.DocumentLineAllocations = DocumentLineAllocations.Select(x => x.GetEntity()).ToList();
    }

    public Guid? Id => _documentLine.Id;

    public Product? Product
    {
        get => _documentLine.Product;
        set
        {
            _documentLine.Product = value;
            _documentLine.ProductId = value?.Id;
        }
    }

    public DocumentLineType DocumentLineType
    {
        get => _documentLine.DocumentLineType;
        set => _documentLine.DocumentLineType = value;
    }

    public decimal OrderedQuantity
    {
        get => _documentLine.OrderedQuantity;
        set => _documentLine.OrderedQuantity = value;
    }

    public decimal Quantity
    {
        get => _documentLine.Quantity;
        set => _documentLine.Quantity = value;
    }

    public UOM? UOM
    {
        get => _documentLine.UOM;
        set
        {
            _documentLine.UOM = value;
            _documentLine.UOMId = value?.Id;
        }
    }

    public decimal UOMFactor
    {
        get => _documentLine.UOMFactor;
        set => _documentLine.UOMFactor = value;
    }

    public List<UomOption> UomOptions => UomOption.ForProduct(Product);

    public UomOption? SelectedUomOption
    {
        get => UomOptions.FirstOrDefault(x => x.Uom.Id == UOM?.Id);
        set
        {
            UOM = value?.Uom;
            UOMFactor = value?.Factor ?? decimal.One;
        }
    }

    public ObservableCollection<DocumentLineAllocationModel> DocumentLineAllocations { get; }

    /// <summary>
    /// The line quantity is the sum of its allocations, each turned into the product's own unit by
    /// its factor and then into the line's unit. For example, 2 boxes of 6 and 3 units on a line
    /// counted in units give 15.
    /// </summary>
    public void RecalculateQuantity()
    {
        decimal inProductUnit = DocumentLineAllocations.Sum(x => x.Quantity * x.GetEntity().UOMFactor);
        Quantity = inProductUnit / (UOMFactor == decimal.Zero ? decimal.One : UOMFactor);
    }

    public DocumentLine GetEntity() => _documentLine;
}
