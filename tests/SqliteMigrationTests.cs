/*
 * Checks the SQLite migrations against a fresh TestDatabase. One test shows that a fully migrated
 * database has a queryable table for every DbSet and contains the seeded raw egg product type. The
 * other migrates backwards and checks that columns are dropped while rows survive, and that
 * reverting everything leaves no application tables.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

namespace Tests;

public class SqliteMigrationTests
{
    [Fact]
    public void MigratedDatabase_ServesEveryEntitySet()
    {
        using var database = new TestDatabase();
        using AppDbContext context = database.ContextFactory.CreateDbContext();

        // Picks every public property typed DbSet<T>. The count check below then confirms that
        // each entity type in the model is exposed as a set.
        var sets = typeof(AppDbContext).GetProperties()
            .Where(x => x.PropertyType.IsGenericType && x.PropertyType.GetGenericTypeDefinition() == typeof(DbSet<>))
            .ToList();

        Assert.Equal(context.Model.GetEntityTypes().Count(), sets.Count);
        foreach (var set in sets)
        {
            ((IQueryable<object>)set.GetValue(context)!).Take(1).ToList();
        }
        Assert.Equal("rawegg", context.ProductTypes.Single(x => x.Id == Shared.Common.Entities.ProductType.RawEggId).Code);
    }

    [Fact]
    public void RevertingPackSpecWarehouses_DropsItsColumnsAndKeepsTheRows()
    {
        using var database = new TestDatabase();
        using AppDbContext context = database.ContextFactory.CreateDbContext();
        // Upper case, so the raw text matches the TEXT form EF Core's SQLite provider uses for
        // Guids.
        string location = Guid.NewGuid().ToString().ToUpperInvariant();
        context.Database.ExecuteSql($"INSERT INTO PackSpecs (Code, Name) VALUES ({"P6"}, {"Caixa 6"})");
        context.Database.ExecuteSql($"INSERT INTO Locations (Id, Name) VALUES ({location}, {"Armazém"})");
        // PackSpecId 1 relies on the P6 row being the first one in a fresh PackSpecs table.
        context.Database.ExecuteSql($"INSERT INTO PackSpecWarehouses (PackSpecId, LocationId, IsEnable) VALUES ({1}, {location}, {true})");

        // Migrating to an earlier migration runs the Down steps of every later one, which here
        // removes IsEnable.
        context.GetService<IMigrator>().Migrate("20250602101500_AddPackSpecLevel");

        var columns = context.Database.SqlQuery<string>($"SELECT name AS Value FROM pragma_table_info('PackSpecWarehouses')").ToList();
        Assert.Equal(["Id", "LocationId", "PackSpecId"], columns.Order());
        Assert.Equal(1, context.Database.SqlQuery<int>($"SELECT COUNT(*) AS Value FROM PackSpecWarehouses WHERE LocationId = {location}").Single());

        context.GetService<IMigrator>().Migrate(Migration.InitialDatabase);
        // Migration history tables and SQLite's internal sqlite_sequence stay after a full revert,
        // so they are left out.
        Assert.Empty(context.Database.SqlQuery<string>($"SELECT name AS Value FROM sqlite_master WHERE type = 'table' AND name NOT LIKE '__EF%' AND name <> 'sqlite_sequence'").ToList());
    }
}
