#nullable disable

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Migrations.Sqlite.Data;

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Migrations.Sqlite.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(Shared.Data.DbContexts.AppDbContext))]
    [Migration("20250530035113_AddStockMovementTypeToPackagingMaterialAllocation")]
    public partial class AddStockMovementTypeToPackagingMaterialAllocation : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
