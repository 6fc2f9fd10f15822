using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Shared.Common.Entities;
using Shared.Data.DbContexts;

namespace Tests;

/// <summary>
/// A SQLite file of its own for one test, migrated to the last migration.
/// </summary>
public sealed class TestDatabase : IDisposable
{
    /// <summary>The "lot" stock tracking type of the first migration.</summary>
    public static readonly Guid LotTrackingId = new("00000000-0000-0000-0005-000000000001");

    private readonly string _path = Path.Combine(Path.GetTempPath(), $"egg-erp-{Guid.NewGuid():N}.db");

    public TestDatabase()
    {
        ConnectionString = $"Data Source={_path}";
        Options = new DbContextOptionsBuilder<AppDbContext>().UseSqlite(ConnectionString, x => x.MigrationsAssembly("Migrations.Sqlite")).Options;
        ContextFactory = new PooledDbContextFactory<AppDbContext>(Options);
        using AppDbContext context = ContextFactory.CreateDbContext();
        context.Database.Migrate();
    }

    public string ConnectionString { get; }
    public DbContextOptions<AppDbContext> Options { get; }
    public IDbContextFactory<AppDbContext> ContextFactory { get; }

    public T Add<T>(T entity) where T : class
    {
        using AppDbContext context = ContextFactory.CreateDbContext();
        context.Add(entity);
        context.SaveChanges();
        return entity;
    }

    /// <summary>A grade A raw egg product counted in the base unit, tracked by lot.</summary>
    public static Product NewProduct(string name, string? gtin = null) => new()
    {
        Name = name,
        Gtin = gtin,
        UOMId = UOM.BaseUnitId,
        ProductTypeId = ProductType.RawEggId,
        StockTrackingTypeId = LotTrackingId,
        EggGradeId = EggGrade.AId
    };

    public void Dispose()
    {
        SqliteConnection.ClearAllPools();
        File.Delete(_path);
    }
}
