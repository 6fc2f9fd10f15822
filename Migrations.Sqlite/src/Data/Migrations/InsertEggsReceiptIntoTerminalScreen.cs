/*
 * Entity Framework Core migration for SQLite that adds one row to the TerminalScreens table on
 * upgrade and deletes it on downgrade. Up and Down both use the static EggsReceiptScreenId, so
 * Down removes exactly the row that Up inserted.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.Sqlite.Data.Migrations
{
    /// <summary>
    /// Inserts the eggs receipt into TerminalScreen.
    /// </summary>
    [DbContext(typeof(AppDbContext))]
    [Migration("20250416090744_InsertEggsReceiptIntoTerminalScreen")]
    public partial class InsertEggsReceiptIntoTerminalScreen : Migration
    {
        public InsertEggsReceiptIntoTerminalScreen() : base() { }

        /// <summary>The id of the eggs receipt screen, the same on every database.</summary>
        public static readonly Guid EggsReceiptScreenId = new("00000000-0000-0000-0009-000000000001");

        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Values follow the order of columns, and the Guid id is written as TEXT like the
            // other two columns.
            migrationBuilder.InsertData(
                table: "TerminalScreens",
                columns: ["Id", "Code", "Name"],
                columnTypes: ["TEXT", "TEXT", "TEXT"],
                values: new object[] { EggsReceiptScreenId, "eggsreceipt", "Receção de Ovos" });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Matches on Id alone, so the row is deleted even if its Code or Name changed after
            // insertion.
            migrationBuilder.DeleteData(
                table: "TerminalScreens",
                keyColumn: "Id",
                keyColumnType: "TEXT",
                keyValue: EggsReceiptScreenId);
        }

    }
}
