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
}
