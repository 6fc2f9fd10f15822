/*
 * Adds six non-null audit and status columns to the PackSpecWarehouses table when the migration is
 * applied, and drops the same six when it is reverted; the identifier in the Migration attribute
 * places it in order among the context's other migrations.
 */
#pragma warning disable CS1591, CA1861

namespace Migrations.Sqlite.Data.Migrations
{
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;
    using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
    using Shared.Common;
    using Shared.Data.DbContexts;
    using SqlKata.Execution;

    [DbContext(typeof(AppDbContext))]
    [Migration("20250603120009_PackSpecWarehouses")]
    public partial class PackSpecWarehouses : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Every column added here is non-null, so each one has a default that existing rows
            // receive; SQLite will not add a NOT NULL column without a non-null default.
            migrationBuilder.AddColumn<long>(
                name: "CreatedBy",
                table: "PackSpecWarehouses",
                type: "INTEGER",
                maxLength: 100,
                nullable: false,
                defaultValue: 0L);

            // SQLite has no date type, so EF Core stores DateTime as TEXT; existing rows get
            // DateTime.MinValue as their created date.
            migrationBuilder.AddColumn<DateTime>(
                name: "CreatedDate",
                table: "PackSpecWarehouses",
                type: "TEXT",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            // Booleans map to INTEGER in SQLite, so existing rows store false as 0.
            migrationBuilder.AddColumn<bool>(
                name: "IsDelete",
                table: "PackSpecWarehouses",
                type: "INTEGER",
                nullable: false,
                defaultValue: false);

            // Existing rows start with IsEnable set to false (0).
            migrationBuilder.AddColumn<bool>(
                name: "IsEnable",
                table: "PackSpecWarehouses",
                type: "INTEGER",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<long>(
                name: "UpdatedBy",
                table: "PackSpecWarehouses",
                type: "INTEGER",
                maxLength: 100,
                nullable: false,
                defaultValue: 0L);

            migrationBuilder.AddColumn<DateTime>(
                name: "UpdatedDate",
                table: "PackSpecWarehouses",
                type: "TEXT",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));
        }

        /// <summary>
        /// Reverses Up one column at a time, so any values written to these six columns after Up
        /// ran are lost.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "CreatedBy",
                table: "PackSpecWarehouses");

            migrationBuilder.DropColumn(
                name: "CreatedDate",
                table: "PackSpecWarehouses");

            migrationBuilder.DropColumn(
                name: "IsDelete",
                table: "PackSpecWarehouses");

            migrationBuilder.DropColumn(
                name: "IsEnable",
                table: "PackSpecWarehouses");

            migrationBuilder.DropColumn(
                name: "UpdatedBy",
                table: "PackSpecWarehouses");

            migrationBuilder.DropColumn(
                name: "UpdatedDate",
                table: "PackSpecWarehouses");
        }
    }
}
