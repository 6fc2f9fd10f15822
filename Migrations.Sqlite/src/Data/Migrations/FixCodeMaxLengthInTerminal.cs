using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrations.Sqlite.Data.Migrations
{
    /// <summary>
    /// Widens Terminals.Code from 10 to 50 characters. SQLite cannot alter a column, so EF Core
    /// rebuilds the table from the target model in the Designer part.
    /// </summary>
    public partial class FixCodeMaxLengthInTerminal
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AlterColumn<string>(
                name: "Code",
                table: "Terminals",
                type: "TEXT",
                maxLength: 50,
                nullable: false,
                oldClrType: typeof(string),
                oldType: "TEXT",
                oldMaxLength: 10);
        }

        /// <summary>
        /// SQLite stores Code as TEXT whatever its length, so the rebuilt table already has the
        /// shape it had before; there is nothing to undo.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
