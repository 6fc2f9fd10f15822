namespace Migrations.SqlServer.Data.Migrations;


using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

using Shared.Data.DbContexts;

/// <inheritdoc />
[DbContext(typeof(AppDbContext))]
[Migration("20250416090754_InsertEggsReceiptIntoTerminalScreen")]
public partial class InsertEggsReceiptIntoTerminalScreen: Migration
{
    /// <summary>The id of the eggs receipt screen, the same on every database.</summary>
    public static readonly Guid EggsReceiptScreenId = new("00000000-0000-0000-0009-000000000001");

    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // The fixed id is what lets Down delete exactly this row. InsertData adds it without
        // checking for an existing one.
        migrationBuilder.InsertData(
            table: "TerminalScreens",
            columns: ["Id", "Code", "Name"],
            columnTypes: ["uniqueidentifier", "nvarchar(max)", "nvarchar(max)"],
            values: new object[] { EggsReceiptScreenId, "eggsreceipt", "Receção de Ovos" });
    }

    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Removes only the row with the fixed id, whatever its Code now holds.
        migrationBuilder.DeleteData(
            table: "TerminalScreens",
            keyColumn: "Id",
            keyColumnType: "uniqueidentifier",
            keyValue: EggsReceiptScreenId);
    }
}
