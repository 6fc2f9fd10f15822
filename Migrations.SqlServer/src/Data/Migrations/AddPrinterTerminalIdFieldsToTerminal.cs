using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using NetTopologySuite.Geometries;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250409103452_AddPrinterTerminalIdFieldsToTerminal")]
    /// <inheritdoc />
    public partial class AddPrinterTerminalIdFieldsToTerminal : Migration
    {
        /// <summary>
        /// A printer is named by the terminal that has it and its name, so each label printer of
        /// a terminal, and the printer of a document template rule, gets the terminal's id.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable with no default, so the column can be added to a table that already holds
            // rows, and those rows get null.
            migrationBuilder.AddColumn<Guid>(
                name: "PalletLabelPrinterTerminalId",
                table: "Terminals",
                type: "uniqueidentifier",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "ExpPalletLabelPrinterTerminalId",
                table: "Terminals",
                type: "uniqueidentifier",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "PackagingLabelPrinterTerminalId",
                table: "Terminals",
                type: "uniqueidentifier",
                nullable: true);

            // The document template rule's printer is paired with a terminal id the same way, and
            // it is nullable for the same reason.
            migrationBuilder.AddColumn<Guid>(
                name: "PrinterTerminalId",
                table: "TerminalDocumentTemplateRules",
                type: "uniqueidentifier",
                nullable: true);
        }

        /// <summary>
        /// Drops the four columns Up adds, and any ids stored in them are lost.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "PalletLabelPrinterTerminalId",
                table: "Terminals");

            migrationBuilder.DropColumn(
                name: "ExpPalletLabelPrinterTerminalId",
                table: "Terminals");

            migrationBuilder.DropColumn(
                name: "PackagingLabelPrinterTerminalId",
                table: "Terminals");

            migrationBuilder.DropColumn(
                name: "PrinterTerminalId",
                table: "TerminalDocumentTemplateRules");
        }
    }
}
