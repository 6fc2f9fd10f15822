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
        /// <summary>
        /// Entity Framework Core creates migrations through a public parameterless constructor, so
        /// keep this public and argument-free.
        /// </summary>
        public InsertEggsReceiptIntoTerminalScreen() : base() { }

    }
}
