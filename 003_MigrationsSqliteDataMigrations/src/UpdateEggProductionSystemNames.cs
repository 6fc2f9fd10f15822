#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional
namespace Migrations.Sqlite.Data.Migrations
{
    /// <inheritdoc />
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(Shared.Data.DbContexts.AppDbContext))]
    [Microsoft.EntityFrameworkCore.Migrations.Migration("20250414170233_UpdateEggProductionSystemNames")]
    public partial class UpdateEggProductionSystemNames : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        /// <inheritdoc />
        public UpdateEggProductionSystemNames()
        {
        }
    }
}
