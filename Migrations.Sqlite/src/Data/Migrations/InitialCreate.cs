/*
 * Builds the SQLite schema in one pass, creating each table after every table it references and
 * then putting a non-unique index on each foreign key column of the mapped tables. Guid, decimal
 * and DateTime columns are stored as TEXT and bools as INTEGER. Up ends by seeding rows under
 * fixed ids, so every database gets the same keys. Down drops each table only after every table
 * that holds a foreign key to it.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Common.Entities;
using Shared.Common.Enums;

#nullable disable

namespace Migrations.Sqlite.Data.Migrations
{
    /// <summary>
    /// The schema as it stood before the later migrations: the tables AppDbContext maps, the
    /// tables the later migrations change, and the rows the code names by id or code.
    /// </summary>
    public partial class InitialCreate : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Companies has no foreign keys, and no table here points at it. That is why Down can
            // drop it early, next to the unmapped tables.
            migrationBuilder.CreateTable(
                name: "Companies",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table => table.PrimaryKey("PK_Companies", x => x.Id));

            // OperationType is declared with a 20 character limit, but the store type is plain
            // TEXT, so SQLite accepts any length and the limit exists only in the model. Documents
            // and TerminalDocumentTemplateRules both reference this table, so Down drops it after
            // both of them.
            migrationBuilder.CreateTable(
                name: "DocumentTypes",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Description = table.Column<string>(type: "TEXT", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsAvailableInMobileTerminal = table.Column<bool>(type: "INTEGER", nullable: false),
                    OperationType = table.Column<string>(type: "TEXT", maxLength: 20, nullable: false)
                },
                constraints: table => table.PrimaryKey("PK_DocumentTypes", x => x.Id));

            // Only ProductionRuns.EggGraderId points at EggGraders, and that column is nullable,
            // so a run can exist without a grader. TrackLaneMappings is a required TEXT column, so
            // every grader row needs a value for it, even an empty one.
            migrationBuilder.CreateTable(
                name: "EggGraders",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    TrackLaneMappings = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table => table.PrimaryKey("PK_EggGraders", x => x.Id));

            // One grade is seeded below under EggGrade.AId. Products.EggGradeId is the only column
            // that points here, and it is optional.
            migrationBuilder.CreateTable(
                name: "EggGrades",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table => table.PrimaryKey("PK_EggGrades", x => x.Id));

            // Code is an INTEGER beside the Guid key, and the seed below fills codes 0 to 3.
            // Products, Lots and ProductionRunSupplies each hold an optional reference to this
            // table, so it is one of the last tables Down drops.
            migrationBuilder.CreateTable(
                name: "EggProductionSystems",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<int>(type: "INTEGER", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table => table.PrimaryKey("PK_EggProductionSystems", x => x.Id));

            // ProductEggSizeMappings and DocumentLineAllocations both reference EggSizes. No rows
            // are seeded, so sizes must be added before anything can point at one.
            migrationBuilder.CreateTable(
                name: "EggSizes",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table => table.PrimaryKey("PK_EggSizes", x => x.Id));

            // One row is seeded, with HandlingUnitType.PalletCode as its Code. No foreign key in
            // this migration points at this table, and HandlingUnits has no type column.
            migrationBuilder.CreateTable(
                name: "HandlingUnitTypes",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table => table.PrimaryKey("PK_HandlingUnitTypes", x => x.Id));

            // EggProducerCode is the only nullable column. Locations is referenced from Documents,
            // ProductionRunSupplies (as PavillionId), DocumentLineAllocations (origin and
            // destination), StockLevels and PackSpecWarehouses. Only the PackSpecWarehouses keys
            // cascade, so while SQLite enforces foreign keys, deleting a location removes its
            // PackSpecWarehouses rows, and any other remaining reference makes the delete fail
            // under the default action.
            migrationBuilder.CreateTable(
                name: "Locations",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    EggProducerCode = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table => table.PrimaryKey("PK_Locations", x => x.Id));

            // The four Requirement columns store PropertyRequirement values cast to int, so each
            // row holds the enum's numeric value at the time Up runs. If the enum members are
            // renumbered later, existing rows will be read with a different meaning.
            migrationBuilder.CreateTable(
                name: "LotTypes",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false),
                    EggProducerCodeRequirement = table.Column<int>(type: "INTEGER", nullable: false),
                    LayDateRequirement = table.Column<int>(type: "INTEGER", nullable: false),
                    BestBeforeDateRequirement = table.Column<int>(type: "INTEGER", nullable: false),
                    ProductionDateRequirement = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table => table.PrimaryKey("PK_LotTypes", x => x.Id));

            // The table has nothing but an Id. DocumentLineAllocations.ProductionBatchId is the
            // only column that points here.
            migrationBuilder.CreateTable(
                name: "ProductionBatches",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false)
                },
                constraints: table => table.PrimaryKey("PK_ProductionBatches", x => x.Id));

            // One status, 'active', is seeded below. ProductionRunSupplies references this table
            // through an optional column.
            migrationBuilder.CreateTable(
                name: "ProductionRunSupplyStatuses",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table => table.PrimaryKey("PK_ProductionRunSupplyStatuses", x => x.Id));

            // ProductPackagingLines, DocumentLineAllocations and StockLevels reference this table,
            // all through nullable columns, and Down drops it after all three.
            migrationBuilder.CreateTable(
                name: "ProductPackagings",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table => table.PrimaryKey("PK_ProductPackagings", x => x.Id));

            // Three rows are seeded below, the first under ProductType.RawEggId.
            // Products.ProductTypeId points here, and Down drops this table near the end, after
            // Products.
            migrationBuilder.CreateTable(
                name: "ProductTypes",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table => table.PrimaryKey("PK_ProductTypes", x => x.Id));

            // Documents.SeriesId is the only reference into Series. No series is seeded.
            migrationBuilder.CreateTable(
                name: "Series",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table => table.PrimaryKey("PK_Series", x => x.Id));

            // Two rows are seeded, with the codes 'lot' and 'none'. Products.StockTrackingTypeId
            // is nullable, so a product can also carry neither.
            migrationBuilder.CreateTable(
                name: "StockTrackingTypes",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table => table.PrimaryKey("PK_StockTrackingTypes", x => x.Id));

            // Documents and SupplierLayingHouses both point at suppliers through nullable columns,
            // and Down drops Suppliers after both of them.
            migrationBuilder.CreateTable(
                name: "Suppliers",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table => table.PrimaryKey("PK_Suppliers", x => x.Id));

            // The three label kinds, Pallet, ExpPallet and Packaging, each get the same four
            // columns: report, copy count, printer terminal id and printer name. The copy counts
            // are required integers, and the rest are nullable. The PrinterTerminalId columns
            // carry no foreign key, so nothing in the database ties them to a row here. Code is
            // declared with a 10 character limit, which FixCodeMaxLengthInTerminal raises to 50.
            // Because the store type is TEXT, SQLite stores any length either way.
            migrationBuilder.CreateTable(
                name: "Terminals",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", maxLength: 10, nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    PalletLabelReport = table.Column<string>(type: "TEXT", nullable: true),
                    PalletLabelNumCopies = table.Column<int>(type: "INTEGER", nullable: false),
                    PalletLabelPrinterTerminalId = table.Column<Guid>(type: "TEXT", nullable: true),
                    PalletLabelPrinter = table.Column<string>(type: "TEXT", nullable: true),
                    ExpPalletLabelReport = table.Column<string>(type: "TEXT", nullable: true),
                    ExpPalletLabelNumCopies = table.Column<int>(type: "INTEGER", nullable: false),
                    ExpPalletLabelPrinterTerminalId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ExpPalletLabelPrinter = table.Column<string>(type: "TEXT", nullable: true),
                    PackagingLabelReport = table.Column<string>(type: "TEXT", nullable: true),
                    PackagingLabelNumCopies = table.Column<int>(type: "INTEGER", nullable: false),
                    PackagingLabelPrinterTerminalId = table.Column<Guid>(type: "TEXT", nullable: true),
                    PackagingLabelPrinter = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table => table.PrimaryKey("PK_Terminals", x => x.Id));

            // One unit is seeded under UOM.BaseUnitId. Products, ProductUoms, DocumentLines,
            // DocumentLineAllocations and StockLevels all reference UOMs, which is why it is the
            // very last table Down drops.
            migrationBuilder.CreateTable(
                name: "UOMs",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table => table.PrimaryKey("PK_UOMs", x => x.Id));

            // This is the first table with a foreign key, and it comes after EggGraders so that
            // the table it names already exists.
            migrationBuilder.CreateTable(
                name: "ProductionRuns",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    EggGraderId = table.Column<Guid>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ProductionRuns", x => x.Id);
                    // No onDelete is given, so the key uses the default action. While foreign keys
                    // are enforced, a grader cannot be deleted while a run still points at it; the
                    // run must be removed or its EggGraderId cleared first.
                    table.ForeignKey("FK_ProductionRuns_EggGraders_EggGraderId", x => x.EggGraderId, "EggGraders", "Id");
                });

            // HandlingUnitIdentifier is required, but nothing here makes it unique, so the
            // database accepts two units with the same identifier. DocumentLineAllocations (origin
            // and destination) and StockLevels reference this table.
            migrationBuilder.CreateTable(
                name: "HandlingUnits",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    HandlingUnitIdentifier = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table => table.PrimaryKey("PK_HandlingUnits", x => x.Id));

            // All four references from a document are nullable, including DocumentTypeId, so a
            // document row can exist without a type, series, supplier or origin location.
            // QuantityPlanned is a decimal stored as TEXT, as EF Core does for decimals on SQLite,
            // so the database cannot sum or compare it as a number.
            migrationBuilder.CreateTable(
                name: "Documents",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    DocumentTypeId = table.Column<Guid>(type: "TEXT", nullable: true),
                    SeriesId = table.Column<Guid>(type: "TEXT", nullable: true),
                    SupplierId = table.Column<Guid>(type: "TEXT", nullable: true),
                    OriginLocationId = table.Column<Guid>(type: "TEXT", nullable: true),
                    QuantityPlanned = table.Column<decimal>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Documents", x => x.Id);
                    // Each key is named FK_ followed by the dependent table, the principal table
                    // and the column, so two keys from one table to the same principal still get
                    // different names.
                    table.ForeignKey("FK_Documents_DocumentTypes_DocumentTypeId", x => x.DocumentTypeId, "DocumentTypes", "Id");
                    table.ForeignKey("FK_Documents_Locations_OriginLocationId", x => x.OriginLocationId, "Locations", "Id");
                    table.ForeignKey("FK_Documents_Series_SeriesId", x => x.SeriesId, "Series", "Id");
                    table.ForeignKey("FK_Documents_Suppliers_SupplierId", x => x.SupplierId, "Suppliers", "Id");
                });

            // EggProducerCode is required here, while the columns of the same name on Locations
            // and Lots are nullable.
            migrationBuilder.CreateTable(
                name: "SupplierLayingHouses",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    SupplierId = table.Column<Guid>(type: "TEXT", nullable: true),
                    EggProducerCode = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_SupplierLayingHouses", x => x.Id);
                    table.ForeignKey("FK_SupplierLayingHouses_Suppliers_SupplierId", x => x.SupplierId, "Suppliers", "Id");
                });

            // Each rule pairs an optional terminal and an optional document type with a report and
            // a printer. As on Terminals, PrinterTerminalId has no foreign key; only TerminalId
            // and DocumentTypeId do.
            migrationBuilder.CreateTable(
                name: "TerminalDocumentTemplateRules",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    TerminalId = table.Column<Guid>(type: "TEXT", nullable: true),
                    DocumentTypeId = table.Column<Guid>(type: "TEXT", nullable: true),
                    Report = table.Column<string>(type: "TEXT", nullable: true),
                    PrinterTerminalId = table.Column<Guid>(type: "TEXT", nullable: true),
                    Printer = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TerminalDocumentTemplateRules", x => x.Id);
                    table.ForeignKey("FK_TerminalDocumentTemplateRules_DocumentTypes_DocumentTypeId", x => x.DocumentTypeId, "DocumentTypes", "Id");
                    table.ForeignKey("FK_TerminalDocumentTemplateRules_Terminals_TerminalId", x => x.TerminalId, "Terminals", "Id");
                });

            // Each row is a named printer with an IsActive flag. TerminalId is nullable, so a
            // printer row need not belong to a terminal, and Down drops this table before
            // Terminals.
            migrationBuilder.CreateTable(
                name: "TerminalPrinters",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    TerminalId = table.Column<Guid>(type: "TEXT", nullable: true),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TerminalPrinters", x => x.Id);
                    table.ForeignKey("FK_TerminalPrinters_Terminals_TerminalId", x => x.TerminalId, "Terminals", "Id");
                });

            // Seven tables reference Products: DocumentLines, Lots, ProductEggSizeMappings,
            // ProductPackagingLines, ProductUoms, DocumentLineAllocations and StockLevels.
            // Products in turn references five lookup tables, all through nullable columns. It is
            // created after those five and dropped after all seven of its dependents.
            migrationBuilder.CreateTable(
                name: "Products",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    Gtin = table.Column<string>(type: "TEXT", nullable: true),
                    UOMId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ProductTypeId = table.Column<Guid>(type: "TEXT", nullable: true),
                    StockTrackingTypeId = table.Column<Guid>(type: "TEXT", nullable: true),
                    EggProductionSystemId = table.Column<Guid>(type: "TEXT", nullable: true),
                    EggGradeId = table.Column<Guid>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Products", x => x.Id);
                    table.ForeignKey("FK_Products_EggGrades_EggGradeId", x => x.EggGradeId, "EggGrades", "Id");
                    table.ForeignKey("FK_Products_EggProductionSystems_EggProductionSystemId", x => x.EggProductionSystemId, "EggProductionSystems", "Id");
                    table.ForeignKey("FK_Products_ProductTypes_ProductTypeId", x => x.ProductTypeId, "ProductTypes", "Id");
                    table.ForeignKey("FK_Products_StockTrackingTypes_StockTrackingTypeId", x => x.StockTrackingTypeId, "StockTrackingTypes", "Id");
                    table.ForeignKey("FK_Products_UOMs_UOMId", x => x.UOMId, "UOMs", "Id");
                });

            // PavillionId points at Locations rather than at a table of its own. Tracks is a
            // required TEXT column, and InfeedTypeCode is a nullable INTEGER with no foreign key.
            migrationBuilder.CreateTable(
                name: "ProductionRunSupplies",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    ProductionRunId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ProductionRunSupplyStatusId = table.Column<Guid>(type: "TEXT", nullable: true),
                    Tracks = table.Column<string>(type: "TEXT", nullable: false),
                    InfeedTypeCode = table.Column<int>(type: "INTEGER", nullable: true),
                    PavillionId = table.Column<Guid>(type: "TEXT", nullable: true),
                    EggProductionSystemId = table.Column<Guid>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ProductionRunSupplies", x => x.Id);
                    table.ForeignKey("FK_ProductionRunSupplies_EggProductionSystems_EggProductionSystemId", x => x.EggProductionSystemId, "EggProductionSystems", "Id");
                    table.ForeignKey("FK_ProductionRunSupplies_Locations_PavillionId", x => x.PavillionId, "Locations", "Id");
                    table.ForeignKey("FK_ProductionRunSupplies_ProductionRunSupplyStatuses_ProductionRunSupplyStatusId", x => x.ProductionRunSupplyStatusId, "ProductionRunSupplyStatuses", "Id");
                    table.ForeignKey("FK_ProductionRunSupplies_ProductionRuns_ProductionRunId", x => x.ProductionRunId, "ProductionRuns", "Id");
                });

            // DocumentId is required, so every line belongs to a document. UOMFactor sits beside
            // UOMId on each line and is stored as TEXT, like both quantity columns.
            migrationBuilder.CreateTable(
                name: "DocumentLines",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    DocumentId = table.Column<Guid>(type: "TEXT", nullable: false),
                    ProductId = table.Column<Guid>(type: "TEXT", nullable: true),
                    DocumentLineType = table.Column<int>(type: "INTEGER", nullable: false),
                    OrderedQuantity = table.Column<decimal>(type: "TEXT", nullable: false),
                    Quantity = table.Column<decimal>(type: "TEXT", nullable: false),
                    UOMId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UOMFactor = table.Column<decimal>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DocumentLines", x => x.Id);
                    // This is one of only three cascading keys in the migration, with the two on
                    // PackSpecWarehouses, so deleting a document deletes its lines.
                    // DocumentLineAllocations.DocumentLineId does not cascade, so while foreign
                    // keys are enforced, allocations that point at a line must be removed before
                    // the document delete can succeed.
                    table.ForeignKey("FK_DocumentLines_Documents_DocumentId", x => x.DocumentId, "Documents", "Id", onDelete: ReferentialAction.Cascade);
                    table.ForeignKey("FK_DocumentLines_Products_ProductId", x => x.ProductId, "Products", "Id");
                    table.ForeignKey("FK_DocumentLines_UOMs_UOMId", x => x.UOMId, "UOMs", "Id");
                });

            // Every column except Id is nullable, so the database accepts a lot with none of its
            // codes, dates or links set. Any rule about which of these a lot needs is left to code
            // outside the schema.
            migrationBuilder.CreateTable(
                name: "Lots",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: true),
                    SupplierLotCode = table.Column<string>(type: "TEXT", nullable: true),
                    LayDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    BestBeforeDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ProductionDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    EggProducerCode = table.Column<string>(type: "TEXT", nullable: true),
                    EggProductionSystemId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ProductId = table.Column<Guid>(type: "TEXT", nullable: true),
                    LotTypeId = table.Column<Guid>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Lots", x => x.Id);
                    table.ForeignKey("FK_Lots_EggProductionSystems_EggProductionSystemId", x => x.EggProductionSystemId, "EggProductionSystems", "Id");
                    table.ForeignKey("FK_Lots_LotTypes_LotTypeId", x => x.LotTypeId, "LotTypes", "Id");
                    // Lots is referenced by DocumentLineAllocations twice and by StockLevels once,
                    // so Down drops it after both.
                    table.ForeignKey("FK_Lots_Products_ProductId", x => x.ProductId, "Products", "Id");
                });

            // Products are linked to sizes through a row with its own Guid Id rather than a
            // composite key. Nothing here makes a product and size pair unique, so the same pair
            // can be stored twice.
            migrationBuilder.CreateTable(
                name: "ProductEggSizeMappings",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    ProductId = table.Column<Guid>(type: "TEXT", nullable: true),
                    EggSizeId = table.Column<Guid>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ProductEggSizeMappings", x => x.Id);
                    table.ForeignKey("FK_ProductEggSizeMappings_EggSizes_EggSizeId", x => x.EggSizeId, "EggSizes", "Id");
                    table.ForeignKey("FK_ProductEggSizeMappings_Products_ProductId", x => x.ProductId, "Products", "Id");
                });

            // Each row pairs a packaging and a product with a required decimal Quantity. Both
            // links are nullable, and neither cascades.
            migrationBuilder.CreateTable(
                name: "ProductPackagingLines",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    ProductPackagingId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ProductId = table.Column<Guid>(type: "TEXT", nullable: true),
                    Quantity = table.Column<decimal>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ProductPackagingLines", x => x.Id);
                    table.ForeignKey("FK_ProductPackagingLines_ProductPackagings_ProductPackagingId", x => x.ProductPackagingId, "ProductPackagings", "Id");
                    table.ForeignKey("FK_ProductPackagingLines_Products_ProductId", x => x.ProductId, "Products", "Id");
                });

            // Factor is stored for each product and unit pair as TEXT. As in the other mapping
            // tables, no unique index stops a pair from repeating.
            migrationBuilder.CreateTable(
                name: "ProductUoms",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    ProductId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UOMId = table.Column<Guid>(type: "TEXT", nullable: true),
                    Factor = table.Column<decimal>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ProductUoms", x => x.Id);
                    table.ForeignKey("FK_ProductUoms_Products_ProductId", x => x.ProductId, "Products", "Id");
                    table.ForeignKey("FK_ProductUoms_UOMs_UOMId", x => x.UOMId, "UOMs", "Id");
                });

            // This table has twelve foreign keys, the most of any table here. Lots, Locations and
            // HandlingUnits are each referenced twice, through LotId and OutputLotId and through
            // the origin and destination columns. No table points at it, so Down drops it first
            // among the mapped tables.
            migrationBuilder.CreateTable(
                name: "DocumentLineAllocations",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    DocumentId = table.Column<Guid>(type: "TEXT", nullable: false),
                    DocumentLineId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ProductId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UOMId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UOMFactor = table.Column<decimal>(type: "TEXT", nullable: false),
                    Quantity = table.Column<decimal>(type: "TEXT", nullable: false),
                    LotId = table.Column<Guid>(type: "TEXT", nullable: true),
                    OutputLotId = table.Column<Guid>(type: "TEXT", nullable: true),
                    OriginLocationId = table.Column<Guid>(type: "TEXT", nullable: true),
                    DestinationLocationId = table.Column<Guid>(type: "TEXT", nullable: true),
                    OriginHandlingUnitId = table.Column<Guid>(type: "TEXT", nullable: true),
                    DestinationHandlingUnitId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ProductPackagingId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ProductionBatchId = table.Column<Guid>(type: "TEXT", nullable: true),
                    EggSizeId = table.Column<Guid>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DocumentLineAllocations", x => x.Id);
                    table.ForeignKey("FK_DocumentLineAllocations_DocumentLines_DocumentLineId", x => x.DocumentLineId, "DocumentLines", "Id");
                    table.ForeignKey("FK_DocumentLineAllocations_EggSizes_EggSizeId", x => x.EggSizeId, "EggSizes", "Id");
                    table.ForeignKey("FK_DocumentLineAllocations_HandlingUnits_DestinationHandlingUnitId", x => x.DestinationHandlingUnitId, "HandlingUnits", "Id");
                    table.ForeignKey("FK_DocumentLineAllocations_HandlingUnits_OriginHandlingUnitId", x => x.OriginHandlingUnitId, "HandlingUnits", "Id");
                    table.ForeignKey("FK_DocumentLineAllocations_Locations_DestinationLocationId", x => x.DestinationLocationId, "Locations", "Id");
                    table.ForeignKey("FK_DocumentLineAllocations_Locations_OriginLocationId", x => x.OriginLocationId, "Locations", "Id");
                    table.ForeignKey("FK_DocumentLineAllocations_Lots_LotId", x => x.LotId, "Lots", "Id");
                    table.ForeignKey("FK_DocumentLineAllocations_Lots_OutputLotId", x => x.OutputLotId, "Lots", "Id");
                    table.ForeignKey("FK_DocumentLineAllocations_ProductPackagings_ProductPackagingId", x => x.ProductPackagingId, "ProductPackagings", "Id");
                    table.ForeignKey("FK_DocumentLineAllocations_ProductionBatches_ProductionBatchId", x => x.ProductionBatchId, "ProductionBatches", "Id");
                    table.ForeignKey("FK_DocumentLineAllocations_Products_ProductId", x => x.ProductId, "Products", "Id");
                    table.ForeignKey("FK_DocumentLineAllocations_UOMs_UOMId", x => x.UOMId, "UOMs", "Id");
                });

            // Quantity and Available are both required decimals stored as TEXT. Each row is
            // identified only by its Guid Id, and no unique index limits a combination of product,
            // location, handling unit, lot, packaging and unit to one row.
            migrationBuilder.CreateTable(
                name: "StockLevels",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    ProductId = table.Column<Guid>(type: "TEXT", nullable: true),
                    LocationId = table.Column<Guid>(type: "TEXT", nullable: true),
                    HandlingUnitId = table.Column<Guid>(type: "TEXT", nullable: true),
                    LotId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ProductPackagingId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UOMId = table.Column<Guid>(type: "TEXT", nullable: true),
                    Quantity = table.Column<decimal>(type: "TEXT", nullable: false),
                    Available = table.Column<decimal>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_StockLevels", x => x.Id);
                    table.ForeignKey("FK_StockLevels_HandlingUnits_HandlingUnitId", x => x.HandlingUnitId, "HandlingUnits", "Id");
                    table.ForeignKey("FK_StockLevels_Locations_LocationId", x => x.LocationId, "Locations", "Id");
                    table.ForeignKey("FK_StockLevels_Lots_LotId", x => x.LotId, "Lots", "Id");
                    table.ForeignKey("FK_StockLevels_ProductPackagings_ProductPackagingId", x => x.ProductPackagingId, "ProductPackagings", "Id");
                    table.ForeignKey("FK_StockLevels_Products_ProductId", x => x.ProductId, "Products", "Id");
                    table.ForeignKey("FK_StockLevels_UOMs_UOMId", x => x.UOMId, "UOMs", "Id");
                });
            // Each foreign key column of the tables above gets one non-unique index, named IX_
            // followed by the table and column. With these, SQLite can find a parent's dependent
            // rows without scanning the whole table, which it has to do when a parent row is
            // deleted under enforced keys. PackSpecWarehouses, created later, gets no index.
            migrationBuilder.CreateIndex("IX_DocumentLineAllocations_DestinationHandlingUnitId", "DocumentLineAllocations", "DestinationHandlingUnitId");
            migrationBuilder.CreateIndex("IX_DocumentLineAllocations_DestinationLocationId", "DocumentLineAllocations", "DestinationLocationId");
            migrationBuilder.CreateIndex("IX_DocumentLineAllocations_DocumentLineId", "DocumentLineAllocations", "DocumentLineId");
            migrationBuilder.CreateIndex("IX_DocumentLineAllocations_EggSizeId", "DocumentLineAllocations", "EggSizeId");
            migrationBuilder.CreateIndex("IX_DocumentLineAllocations_LotId", "DocumentLineAllocations", "LotId");
            migrationBuilder.CreateIndex("IX_DocumentLineAllocations_OriginHandlingUnitId", "DocumentLineAllocations", "OriginHandlingUnitId");
            migrationBuilder.CreateIndex("IX_DocumentLineAllocations_OriginLocationId", "DocumentLineAllocations", "OriginLocationId");
            migrationBuilder.CreateIndex("IX_DocumentLineAllocations_OutputLotId", "DocumentLineAllocations", "OutputLotId");
            migrationBuilder.CreateIndex("IX_DocumentLineAllocations_ProductId", "DocumentLineAllocations", "ProductId");
            migrationBuilder.CreateIndex("IX_DocumentLineAllocations_ProductionBatchId", "DocumentLineAllocations", "ProductionBatchId");
            migrationBuilder.CreateIndex("IX_DocumentLineAllocations_ProductPackagingId", "DocumentLineAllocations", "ProductPackagingId");
            migrationBuilder.CreateIndex("IX_DocumentLineAllocations_UOMId", "DocumentLineAllocations", "UOMId");
            migrationBuilder.CreateIndex("IX_DocumentLines_DocumentId", "DocumentLines", "DocumentId");
            migrationBuilder.CreateIndex("IX_DocumentLines_ProductId", "DocumentLines", "ProductId");
            migrationBuilder.CreateIndex("IX_DocumentLines_UOMId", "DocumentLines", "UOMId");
            migrationBuilder.CreateIndex("IX_Documents_DocumentTypeId", "Documents", "DocumentTypeId");
            migrationBuilder.CreateIndex("IX_Documents_OriginLocationId", "Documents", "OriginLocationId");
            migrationBuilder.CreateIndex("IX_Documents_SeriesId", "Documents", "SeriesId");
            migrationBuilder.CreateIndex("IX_Documents_SupplierId", "Documents", "SupplierId");
            migrationBuilder.CreateIndex("IX_Lots_EggProductionSystemId", "Lots", "EggProductionSystemId");
            migrationBuilder.CreateIndex("IX_Lots_LotTypeId", "Lots", "LotTypeId");
            migrationBuilder.CreateIndex("IX_Lots_ProductId", "Lots", "ProductId");
            migrationBuilder.CreateIndex("IX_ProductEggSizeMappings_EggSizeId", "ProductEggSizeMappings", "EggSizeId");
            migrationBuilder.CreateIndex("IX_ProductEggSizeMappings_ProductId", "ProductEggSizeMappings", "ProductId");
            migrationBuilder.CreateIndex("IX_ProductionRuns_EggGraderId", "ProductionRuns", "EggGraderId");
            migrationBuilder.CreateIndex("IX_ProductionRunSupplies_EggProductionSystemId", "ProductionRunSupplies", "EggProductionSystemId");
            migrationBuilder.CreateIndex("IX_ProductionRunSupplies_PavillionId", "ProductionRunSupplies", "PavillionId");
            migrationBuilder.CreateIndex("IX_ProductionRunSupplies_ProductionRunId", "ProductionRunSupplies", "ProductionRunId");
            migrationBuilder.CreateIndex("IX_ProductionRunSupplies_ProductionRunSupplyStatusId", "ProductionRunSupplies", "ProductionRunSupplyStatusId");
            migrationBuilder.CreateIndex("IX_ProductPackagingLines_ProductId", "ProductPackagingLines", "ProductId");
            migrationBuilder.CreateIndex("IX_ProductPackagingLines_ProductPackagingId", "ProductPackagingLines", "ProductPackagingId");
            migrationBuilder.CreateIndex("IX_Products_EggGradeId", "Products", "EggGradeId");
            migrationBuilder.CreateIndex("IX_Products_EggProductionSystemId", "Products", "EggProductionSystemId");
            migrationBuilder.CreateIndex("IX_Products_ProductTypeId", "Products", "ProductTypeId");
            migrationBuilder.CreateIndex("IX_Products_StockTrackingTypeId", "Products", "StockTrackingTypeId");
            migrationBuilder.CreateIndex("IX_Products_UOMId", "Products", "UOMId");
            migrationBuilder.CreateIndex("IX_ProductUoms_ProductId", "ProductUoms", "ProductId");
            migrationBuilder.CreateIndex("IX_ProductUoms_UOMId", "ProductUoms", "UOMId");
            migrationBuilder.CreateIndex("IX_StockLevels_HandlingUnitId", "StockLevels", "HandlingUnitId");
            migrationBuilder.CreateIndex("IX_StockLevels_LocationId", "StockLevels", "LocationId");
            migrationBuilder.CreateIndex("IX_StockLevels_LotId", "StockLevels", "LotId");
            migrationBuilder.CreateIndex("IX_StockLevels_ProductId", "StockLevels", "ProductId");
            migrationBuilder.CreateIndex("IX_StockLevels_ProductPackagingId", "StockLevels", "ProductPackagingId");
            migrationBuilder.CreateIndex("IX_StockLevels_UOMId", "StockLevels", "UOMId");
            migrationBuilder.CreateIndex("IX_SupplierLayingHouses_SupplierId", "SupplierLayingHouses", "SupplierId");
            migrationBuilder.CreateIndex("IX_TerminalDocumentTemplateRules_DocumentTypeId", "TerminalDocumentTemplateRules", "DocumentTypeId");
            migrationBuilder.CreateIndex("IX_TerminalDocumentTemplateRules_TerminalId", "TerminalDocumentTemplateRules", "TerminalId");
            migrationBuilder.CreateIndex("IX_TerminalPrinters_TerminalId", "TerminalPrinters", "TerminalId");

            // Tables the later migrations change that AppDbContext does not map.
            migrationBuilder.CreateTable(
                name: "EggProductions",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false).Annotation("Sqlite:Autoincrement", true),
                    ProductionDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    ProducedCount = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table => table.PrimaryKey("PK_EggProductions", x => x.Id));

            // TerminalScreens has no foreign keys and nothing refers to it.
            migrationBuilder.CreateTable(
                name: "TerminalScreens",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table => table.PrimaryKey("PK_TerminalScreens", x => x.Id));

            // Unlike the mapped tables, PackSpecs and the tables after it use an INTEGER key with
            // the Sqlite:Autoincrement annotation instead of a Guid. EF Core then emits
            // AUTOINCREMENT, so SQLite never reuses the id of a deleted row.
            migrationBuilder.CreateTable(
                name: "PackSpecs",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false).Annotation("Sqlite:Autoincrement", true),
                    Code = table.Column<string>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table => table.PrimaryKey("PK_PackSpecs", x => x.Id));

            // Both keys are required and cascade, so deleting a pack spec or a location removes
            // its rows here. The target model in AddPackSpecLevel's Designer part describes this
            // same shape, so a change here needs the matching change there.
            migrationBuilder.CreateTable(
                name: "PackSpecWarehouses",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false).Annotation("Sqlite:Autoincrement", true),
                    PackSpecId = table.Column<long>(type: "INTEGER", nullable: false),
                    LocationId = table.Column<Guid>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PackSpecWarehouses", x => x.Id);
                    table.ForeignKey("FK_PackSpecWarehouses_PackSpecs_PackSpecId", x => x.PackSpecId, "PackSpecs", "Id", onDelete: ReferentialAction.Cascade);
                    table.ForeignKey("FK_PackSpecWarehouses_Locations_LocationId", x => x.LocationId, "Locations", "Id", onDelete: ReferentialAction.Cascade);
                });

            // CreatedTime, UpdatedTime, SortOrder and IsActive are all required, so every insert
            // must supply them. TransactionCode and Description may be left null.
            migrationBuilder.CreateTable(
                name: "EggGradeCodes",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false).Annotation("Sqlite:Autoincrement", true),
                    TransactionCode = table.Column<string>(type: "TEXT", nullable: true),
                    Code = table.Column<string>(type: "TEXT", nullable: false),
                    Description = table.Column<string>(type: "TEXT", nullable: true),
                    SortOrder = table.Column<int>(type: "INTEGER", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    CreatedTime = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedTime = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table => table.PrimaryKey("PK_EggGradeCodes", x => x.Id));

            // Entry is a bool column, while IsDecimal is a required int and InclusiveZero a
            // nullable int, so those two hold numbers rather than true and false. ParentIdCode and
            // Link_Code carry no foreign key and no index.
            migrationBuilder.CreateTable(
                name: "TemplateComponents",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false).Annotation("Sqlite:Autoincrement", true),
                    TransactionCode = table.Column<string>(type: "TEXT", nullable: true),
                    DepartmentName = table.Column<string>(type: "TEXT", nullable: true),
                    ParentIdCode = table.Column<string>(type: "TEXT", nullable: true),
                    IdCode = table.Column<string>(type: "TEXT", nullable: true),
                    Answer = table.Column<string>(type: "TEXT", nullable: true),
                    SortOrder = table.Column<int>(type: "INTEGER", nullable: false),
                    TextSize = table.Column<string>(type: "TEXT", nullable: true),
                    TextType = table.Column<string>(type: "TEXT", nullable: true),
                    Entry = table.Column<bool>(type: "INTEGER", nullable: false),
                    EntryDropdownType = table.Column<int>(type: "INTEGER", nullable: false),
                    IsDecimal = table.Column<int>(type: "INTEGER", nullable: false),
                    InclusiveZero = table.Column<int>(type: "INTEGER", nullable: true),
                    Link_Code = table.Column<string>(type: "TEXT", nullable: true),
                    PageIdx = table.Column<int>(type: "INTEGER", nullable: false),
                    ImportIdx = table.Column<int>(type: "INTEGER", nullable: true),
                    ImportIdCode = table.Column<string>(type: "TEXT", nullable: true),
                    CreatedTime = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table => table.PrimaryKey("PK_TemplateComponents", x => x.Id));

            // The rows the code names by id or by code.
            string[] idCode = ["Id", "Code"];
            // The Designer's target model describes only EggProductions, so the store type of each
            // inserted column is passed here rather than looked up. Both seeded columns in most
            // tables are TEXT, because Guids and strings share that store type.
            string[] textText = ["TEXT", "TEXT"];
            // The two-dimensional array inserts one row for each of its rows, here three. Rows the
            // code looks up come from static members such as ProductType.RawEggId, and the others
            // use literal Guids, so every fresh database gets the same keys.
            migrationBuilder.InsertData("ProductTypes", idCode, textText, new object[,]
            {
                { ProductType.RawEggId, "rawegg" },
                { new Guid("00000000-0000-0000-0001-000000000002"), "packagedegg" },
                { new Guid("00000000-0000-0000-0001-000000000003"), "packingmaterial" }
            });
            // UOMs has Name where the other lookups have Code, so it takes its own column list,
            // while textText still fits both columns.
            migrationBuilder.InsertData("UOMs", ["Id", "Name"], textText, new object[] { UOM.BaseUnitId, "Un" });
            migrationBuilder.InsertData("EggGrades", idCode, textText, new object[] { EggGrade.AId, "A" });
            // The 'lot' and 'none' rows go in as one two-row insert.
            migrationBuilder.InsertData("StockTrackingTypes", idCode, textText, new object[,]
            {
                { new Guid("00000000-0000-0000-0005-000000000001"), "lot" },
                { new Guid("00000000-0000-0000-0005-000000000002"), "none" }
            });
            // The Code comes from HandlingUnitType.PalletCode rather than a literal, so the seeded
            // row matches the value the code compares against.
            migrationBuilder.InsertData("HandlingUnitTypes", idCode, textText, new object[] { new Guid("00000000-0000-0000-0006-000000000001"), HandlingUnitType.PalletCode });
            // This is the only supply status seeded.
            migrationBuilder.InsertData("ProductionRunSupplyStatuses", idCode, textText, new object[] { new Guid("00000000-0000-0000-0007-000000000001"), "active" });
            // Raw eggs are received with their producer code and lay date; a best before date is optional.
            migrationBuilder.InsertData("LotTypes",
                ["Id", "Code", "EggProducerCodeRequirement", "LayDateRequirement", "BestBeforeDateRequirement", "ProductionDateRequirement"],
                ["TEXT", "TEXT", "INTEGER", "INTEGER", "INTEGER", "INTEGER"],
                new object[] { LotType.RawEggId, "rawegg", (int)PropertyRequirement.Required, (int)PropertyRequirement.Required, (int)PropertyRequirement.Optional, (int)PropertyRequirement.Ignore });
            // Code is numeric here, so this call passes its own column types instead of textText.
            // The four rows get the codes 0 to 3, each with a Portuguese name.
            migrationBuilder.InsertData("EggProductionSystems", ["Id", "Code", "Name"], ["TEXT", "INTEGER", "TEXT"], new object[,]
            {
                { new Guid("00000000-0000-0000-0008-000000000000"), 0, "Biológico" },
                { new Guid("00000000-0000-0000-0008-000000000001"), 1, "Ar livre" },
                { new Guid("00000000-0000-0000-0008-000000000002"), 2, "Solo" },
                { new Guid("00000000-0000-0000-0008-000000000003"), 3, "Gaiola" }
            });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // With SQLite enforcing foreign keys, DROP TABLE deletes the table's rows first, so
            // dropping a parent while a child still references it could fail. The order below
            // therefore puts every child ahead of its parents, starting with the unmapped tables,
            // with PackSpecWarehouses before PackSpecs.
            migrationBuilder.DropTable("TemplateComponents");
            migrationBuilder.DropTable("EggGradeCodes");
            migrationBuilder.DropTable("PackSpecWarehouses");
            migrationBuilder.DropTable("PackSpecs");
            migrationBuilder.DropTable("TerminalScreens");
            migrationBuilder.DropTable("EggProductions");
            migrationBuilder.DropTable("Companies");
            // DocumentLineAllocations goes first among the mapped tables because it references the
            // most tables and nothing references it.
            migrationBuilder.DropTable("DocumentLineAllocations");
            migrationBuilder.DropTable("ProductEggSizeMappings");
            migrationBuilder.DropTable("ProductionRunSupplies");
            migrationBuilder.DropTable("ProductPackagingLines");
            migrationBuilder.DropTable("ProductUoms");
            migrationBuilder.DropTable("StockLevels");
            migrationBuilder.DropTable("SupplierLayingHouses");
            migrationBuilder.DropTable("TerminalDocumentTemplateRules");
            migrationBuilder.DropTable("TerminalPrinters");
            // DocumentLines goes after the allocations that point at it and before Documents,
            // Products and UOMs, which it points at.
            migrationBuilder.DropTable("DocumentLines");
            migrationBuilder.DropTable("ProductionBatches");
            migrationBuilder.DropTable("EggSizes");
            migrationBuilder.DropTable("ProductionRunSupplyStatuses");
            // ProductionRuns goes after ProductionRunSupplies, which references it, and before
            // EggGraders, which it references.
            migrationBuilder.DropTable("ProductionRuns");
            migrationBuilder.DropTable("HandlingUnits");
            // Lots goes after DocumentLineAllocations and StockLevels, and before LotTypes,
            // Products and EggProductionSystems.
            migrationBuilder.DropTable("Lots");
            migrationBuilder.DropTable("ProductPackagings");
            migrationBuilder.DropTable("Terminals");
            migrationBuilder.DropTable("Documents");
            migrationBuilder.DropTable("EggGraders");
            migrationBuilder.DropTable("HandlingUnitTypes");
            migrationBuilder.DropTable("LotTypes");
            // By this point every one of the seven tables that reference Products is already gone.
            migrationBuilder.DropTable("Products");
            migrationBuilder.DropTable("DocumentTypes");
            migrationBuilder.DropTable("Locations");
            migrationBuilder.DropTable("Series");
            migrationBuilder.DropTable("Suppliers");
            migrationBuilder.DropTable("EggGrades");
            migrationBuilder.DropTable("EggProductionSystems");
            migrationBuilder.DropTable("ProductTypes");
            migrationBuilder.DropTable("StockTrackingTypes");
            // UOMs is dropped last because five tables reference it.
            migrationBuilder.DropTable("UOMs");
        }
    }
}
