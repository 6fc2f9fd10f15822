/*
 * Maps the ERP entities onto database tables through Entity Framework Core, with one set per
 * entity and three mapping rules the conventions do not give. Operation types are stored as the
 * text name of their code and read back as new records. Those records compare equal by value to
 * the static instances. Track-to-lane mappings are stored as a single JSON text column. The
 * services get a fresh instance of this context for each call from IDbContextFactory rather than
 * sharing one.
 */
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using Shared.Common.Entities;
using Shared.Common.Enums;
using Shared.Common.ValueObjects;

namespace Shared.Data.DbContexts;

/// <summary>
/// The ERP's database. Tables follow the entities by convention; the host picks the provider.
/// </summary>
public class AppDbContext : DbContext
{
    /// <summary>
    /// The provider and connection arrive in the options, here through the context factory the
    /// services are given.
    /// </summary>
    public AppDbContext(DbContextOptions<AppDbContext> options) : base(options)
    {
    }

    /// <summary>
    /// Each property calls Set&lt;T&gt;() on every access, so it holds no state of its own. Listing
    /// an entity here puts it in the model.
    /// </summary>
    public DbSet<Company> Companies => Set<Company>();
    public DbSet<Document> Documents => Set<Document>();
    public DbSet<DocumentLine> DocumentLines => Set<DocumentLine>();
    public DbSet<DocumentLineAllocation> DocumentLineAllocations => Set<DocumentLineAllocation>();
    public DbSet<DocumentType> DocumentTypes => Set<DocumentType>();
    public DbSet<EggGrade> EggGrades => Set<EggGrade>();
    public DbSet<EggGrader> EggGraders => Set<EggGrader>();
    public DbSet<EggProductionSystem> EggProductionSystems => Set<EggProductionSystem>();
    public DbSet<EggSize> EggSizes => Set<EggSize>();
    public DbSet<HandlingUnit> HandlingUnits => Set<HandlingUnit>();
    public DbSet<HandlingUnitType> HandlingUnitTypes => Set<HandlingUnitType>();
    public DbSet<Location> Locations => Set<Location>();
    public DbSet<Lot> Lots => Set<Lot>();
    public DbSet<LotType> LotTypes => Set<LotType>();
    public DbSet<Product> Products => Set<Product>();
    public DbSet<ProductEggSizeMapping> ProductEggSizeMappings => Set<ProductEggSizeMapping>();
    public DbSet<ProductPackaging> ProductPackagings => Set<ProductPackaging>();
    public DbSet<ProductPackagingLine> ProductPackagingLines => Set<ProductPackagingLine>();
    public DbSet<ProductType> ProductTypes => Set<ProductType>();
    public DbSet<ProductUom> ProductUoms => Set<ProductUom>();
    public DbSet<ProductionBatch> ProductionBatches => Set<ProductionBatch>();
    public DbSet<ProductionRun> ProductionRuns => Set<ProductionRun>();
    public DbSet<ProductionRunSupply> ProductionRunSupplies => Set<ProductionRunSupply>();
    public DbSet<ProductionRunSupplyStatus> ProductionRunSupplyStatuses => Set<ProductionRunSupplyStatus>();
    public DbSet<Series> Series => Set<Series>();
    public DbSet<StockLevel> StockLevels => Set<StockLevel>();
    public DbSet<StockTrackingType> StockTrackingTypes => Set<StockTrackingType>();
    public DbSet<Supplier> Suppliers => Set<Supplier>();
    public DbSet<SupplierLayingHouse> SupplierLayingHouses => Set<SupplierLayingHouse>();
    public DbSet<Terminal> Terminals => Set<Terminal>();
    public DbSet<TerminalDocumentTemplateRule> TerminalDocumentTemplateRules => Set<TerminalDocumentTemplateRule>();
    public DbSet<TerminalPrinter> TerminalPrinters => Set<TerminalPrinter>();
    public DbSet<UOM> UOMs => Set<UOM>();

    /// <summary>
    /// Reading a stored operation type calls Enum.Parse, which throws for text that names no
    /// OperationTypeCode member, so renaming a member breaks rows already stored. The JSON round
    /// trip uses default System.Text.Json options, which write the integer dictionary keys as
    /// property-name strings.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // An operation type is stored as its code.
        modelBuilder.Entity<DocumentType>()
            .Property(x => x.OperationType)
            .HasConversion(
                x => x.Code.ToString(),
                x => new OperationType(Enum.Parse<OperationTypeCode>(x)))
            .HasMaxLength(20);

        // Track to lanes, as JSON text.
        modelBuilder.Entity<EggGrader>()
            .Property(x => x.TrackLaneMappings)
            .HasConversion(
                x => JsonSerializer.Serialize(x, (JsonSerializerOptions?)null),
                x => JsonSerializer.Deserialize<Dictionary<int, List<int>>>(x, (JsonSerializerOptions?)null)!);

        // Caps the terminal code column at 50 characters, which the schema and providers that
        // check lengths enforce.
        modelBuilder.Entity<Terminal>().Property(x => x.Code).HasMaxLength(50);
    }
}
