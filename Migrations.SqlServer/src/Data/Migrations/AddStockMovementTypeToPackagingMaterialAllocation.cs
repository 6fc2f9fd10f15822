/*
 * Adds a nullable int column, StockMovementType, to the PackagingMaterialAllocations table when
 * applied and removes it on rollback, so Up and Down mirror each other on the same table and
 * column name.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;

using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;


#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250530035132_AddStockMovementTypeToPackagingMaterialAllocation")]
    public partial class AddStockMovementTypeToPackagingMaterialAllocation : Migration
    {
        public AddStockMovementTypeToPackagingMaterialAllocation()
        {
        }

        /// <summary>How an allocation of packing material moves stock; empty on the rows already there.</summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // With nullable set and no default value, the column can be added to a table that
            // already holds rows without failing.
            migrationBuilder.AddColumn<int>(
                name: "StockMovementType",
                table: "PackagingMaterialAllocations",
                type: "int",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any values written to it since Up ran.
            migrationBuilder.DropColumn(
                name: "StockMovementType",
                table: "PackagingMaterialAllocations");
        }
    }
}
