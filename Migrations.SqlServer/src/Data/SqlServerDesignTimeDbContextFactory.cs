using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;
using Shared.Data.DbContexts;

namespace Migrations.SqlServer.Data;

/// <summary>
/// Lets dotnet-ef build the context for SQL Server: the connection string comes after "--" on the
/// command line, else a local server. Writing a script opens no connection.
/// </summary>
public class SqlServerDesignTimeDbContextFactory : IDesignTimeDbContextFactory<AppDbContext>
{
    public AppDbContext CreateDbContext(string[] args)
    {
        string connectionString = args.FirstOrDefault()
            ?? "Server=localhost;Database=EggErp;Trusted_Connection=True;TrustServerCertificate=True";
        return new AppDbContext(new DbContextOptionsBuilder<AppDbContext>()
            .UseSqlServer(connectionString, x => x.MigrationsAssembly("Migrations.SqlServer"))
            .Options);
    }
}
