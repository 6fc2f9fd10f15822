/*
 * Creates a TerminalPrinters table linked to Terminals when the migration is applied, and drops it
 * again when the migration is rolled back.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Migrations.SqlServer.Data.Migrations;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations;

public partial class AddTerminalPrinters : Migration
{
    public AddTerminalPrinters()
    {
    }

    /// <summary>The printers each terminal offers, by name.</summary>
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Id has no database default, so every inserted row must supply its own Guid.
        migrationBuilder.CreateTable(
            name: "TerminalPrinters",
            columns: table => new
            {
                Id = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                TerminalId = table.Column<Guid>(type: "uniqueidentifier", nullable: true),
                Name = table.Column<string>(type: "nvarchar(max)", nullable: false),
                IsActive = table.Column<bool>(type: "bit", nullable: false)
            },
            constraints: table =>
            {
                table.PrimaryKey("PK_TerminalPrinters", x => x.Id);
                // TerminalId is nullable, so a printer row may exist with no terminal; when it is
                // set, it must match an existing Terminals.Id.
                table.ForeignKey("FK_TerminalPrinters_Terminals_TerminalId", x => x.TerminalId, "Terminals", "Id");
            });
        // Indexes TerminalId so that finding one terminal's printers does not need to scan the
        // whole table.
        migrationBuilder.CreateIndex("IX_TerminalPrinters_TerminalId", "TerminalPrinters", "TerminalId");
    }

    protected override void Down(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.DropTable("TerminalPrinters");
    }
}
