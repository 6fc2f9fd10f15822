#pragma warning disable CS1591

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250521115026_AddQualityControlToRMDocumentTypeMappings")]
    public partial class AddQualityControlToRMDocumentTypeMappings
    {
    }
}
