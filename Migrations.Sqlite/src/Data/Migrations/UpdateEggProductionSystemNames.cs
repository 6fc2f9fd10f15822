/*
 * Adds five non-nullable integer counter columns to the EggProductions table on SQLite, and
 * removes the same five when rolled back. Entity Framework Core runs Up to apply the migration and
 * Down to revert it, so both methods must name the same table and columns for a clean round trip.
 */
#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional
namespace Migrations.Sqlite.Data.Migrations
{
    /// <inheritdoc />
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(Shared.Data.DbContexts.AppDbContext))]
    [Microsoft.EntityFrameworkCore.Migrations.Migration("20250414170233_UpdateEggProductionSystemNames")]
    public partial class UpdateEggProductionSystemNames : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        /// <inheritdoc />
        public UpdateEggProductionSystemNames()
        {
        }

        /// <inheritdoc />
        protected override void Up(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            // As on SQL Server: five counters, 0 on the rows already there.
            migrationBuilder.AddColumn<int>(
                name: "ConsumedByDevelopmentCount",
                table: "EggProductions",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);

            // SQLite will not add a NOT NULL column to a table that already has rows unless the
            // column has a non-null default, so each counter gets defaultValue 0. Without it, this
            // step would fail on a populated table.
            migrationBuilder.AddColumn<int>(
                name: "ConsumedByFatteningCount",
                table: "EggProductions",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<int>(
                name: "ProducedDoubleYolkCount",
                table: "EggProductions",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<int>(
                name: "SalesCount",
                table: "EggProductions",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);

            // After Up, every existing row has all five counters at 0. For example, an old row
            // reads 0 for both SalesCount and SoldDoubleYolkCount until the application writes
            // real counts.
            migrationBuilder.AddColumn<int>(
                name: "SoldDoubleYolkCount",
                table: "EggProductions",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);
        }

        /// <inheritdoc />
        protected override void Down(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            // Rollback drops the columns in the order they were added. Their stored values are
            // lost, and running Up again brings back only zeros.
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

            migrationBuilder.DropColumn(
                name: "SoldDoubleYolkCount",
                table: "EggProductions");
        }
    }
}
