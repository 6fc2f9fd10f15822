/*
 * Adds five non-nullable integer count columns to the EggProductions table in Up, and Down drops
 * the same five so the schema returns to its prior shape.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(Shared.Data.DbContexts.AppDbContext))]
    [Migration("20250414170249_UpdateEggProductionSystemNames")]
    /// <inheritdoc />
    public partial class UpdateEggProductionSystemNames : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Each new column is non-nullable, so defaultValue 0 lets SQL Server fill existing
            // rows with 0 rather than reject the change on a populated table; the four columns
            // below follow the same pattern.
            migrationBuilder.AddColumn<int>(
                name: "ConsumedByDevelopmentCount",
                table: "EggProductions",
                type: "int",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<int>(
                name: "ConsumedByFatteningCount",
                table: "EggProductions",
                type: "int",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<int>(
                name: "ProducedDoubleYolkCount",
                table: "EggProductions",
                type: "int",
                nullable: false,
                defaultValue: 0);

            // Existing rows start with SalesCount 0, so older records read as having no sales
            // until the application writes real values.
            migrationBuilder.AddColumn<int>(
                name: "SalesCount",
                table: "EggProductions",
                type: "int",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<int>(
                name: "SoldDoubleYolkCount",
                table: "EggProductions",
                type: "int",
                nullable: false,
                defaultValue: 0);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping a column deletes its stored counts; running Up again recreates it with 0 in
            // every row, not the earlier values.
            migrationBuilder.DropColumn(
                name: "ConsumedByDevelopmentCount",
                table: "EggProductions");

            migrationBuilder.DropColumn(
                name: "ConsumedByFatteningCount",
                table: "EggProductions");

            migrationBuilder.DropColumn(
                name: "ProducedDoubleYolkCount",
                table: "EggProductions");

            migrationBuilder.DropColumn(
                name: "SalesCount",
                table: "EggProductions");

            // Down removes exactly the five columns Up added, so a column added to Up needs a
            // matching drop here.
            migrationBuilder.DropColumn(
                name: "SoldDoubleYolkCount",
                table: "EggProductions");
        }
    }
}
