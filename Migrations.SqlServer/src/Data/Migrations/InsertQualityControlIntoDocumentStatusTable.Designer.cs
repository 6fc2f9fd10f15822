#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(Shared.Data.DbContexts.AppDbContext))]
    [Microsoft.EntityFrameworkCore.Migrations.Migration("20250521113745_InsertQualityControlIntoDocumentStatusTable")]
    public partial class InsertQualityControlIntoDocumentStatusTable : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
    }
}
