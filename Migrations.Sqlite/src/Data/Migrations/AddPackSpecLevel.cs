using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.Sqlite.Data.Migrations
{
    public partial class AddPackSpecLevel : Migration
    {
        /// <summary>The levels of a pack spec, such as pack, case and pallet.</summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // With Autoincrement, SQLite never reuses the id of a deleted row.
            migrationBuilder.CreateTable(
                name: "PackSpecLevels",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false).Annotation("Sqlite:Autoincrement", true),
                    PackSpecId = table.Column<long>(type: "INTEGER", nullable: false),
                    Level = table.Column<int>(type: "INTEGER", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PackSpecLevels", x => x.Id);
                    // Cascade: deleting a pack spec deletes its levels. Nothing here stops one
                    // pack spec from having two rows with the same Level.
                    table.ForeignKey("FK_PackSpecLevels_PackSpecs_PackSpecId", x => x.PackSpecId, "PackSpecs", "Id", onDelete: ReferentialAction.Cascade);
                });
            // Index on the foreign key for finding a pack spec's levels.
            migrationBuilder.CreateIndex("IX_PackSpecLevels_PackSpecId", "PackSpecLevels", "PackSpecId");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table drops its index, and pack specs are untouched.
            migrationBuilder.DropTable("PackSpecLevels");
        }
    }
}
