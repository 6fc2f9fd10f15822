namespace Shared.Common.Entities;

public class Product : BaseEntity
{
    public string Name { get; set; } = "";
    public bool IsActive { get; set; } = true;
    /// <summary>The product's GTIN, matched against scanned barcodes.</summary>
    public string? Gtin { get; set; }
    public Guid? UOMId { get; set; }
    public UOM UOM { get; set; } = null!;
    public Guid? ProductTypeId { get; set; }
    public ProductType ProductType { get; set; } = null!;
    public Guid? StockTrackingTypeId { get; set; }
    public StockTrackingType StockTrackingType { get; set; } = null!;
    public Guid? EggProductionSystemId { get; set; }
    public EggProductionSystem? EggProductionSystem { get; set; }
    public Guid? EggGradeId { get; set; }
    public EggGrade? EggGrade { get; set; }
    public List<ProductEggSizeMapping> ProductEggSizeMappings { get; set; } = new();
    /// <summary>The units the product is also counted in, besides its own UOM.</summary>
    public List<ProductUom> ProductUoms { get; set; } = new();
}
