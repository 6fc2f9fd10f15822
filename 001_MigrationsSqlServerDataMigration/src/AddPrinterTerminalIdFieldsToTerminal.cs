using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using NetTopologySuite.Geometries;
using Shared.Data.DbContexts;
using Shared.Models;
using Shared.Models.Inventory;
using Shared.Models.Order;
using Shared.Models.Subscription;
using Shared.Models.Utilits;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250409103452_AddPrinterTerminalIdFieldsToTerminal")]
    /// <inheritdoc />
    public partial class AddPrinterTerminalIdFieldsToTerminal : Migration
    {
    }
}
