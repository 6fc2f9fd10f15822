using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;
using Shared.Data.DbContexts;

namespace Migrations.Sqlite.Data;

/// <summary>
/// Lets dotnet-ef build the context: the connection string comes after "--" on the command line,
/// as in "dotnet ef database update -- "Data Source=erp.db"", and is a file in the current folder
/// when none is given.
/// </summary>
public class SqliteDesignTimeDbContextFactory : IDesignTimeDbContextFactory<AppDbContext>
{
    public AppDbContext CreateDbContext(string[] args)
    {
        string connectionString = args.FirstOrDefault() ?? "Data Source=egg-erp.db";
        return new AppDbContext(new DbContextOptionsBuilder<AppDbContext>()
            .UseSqlite(connectionString, x => x.MigrationsAssembly("Migrations.Sqlite"))
            .Options);
    }
}
