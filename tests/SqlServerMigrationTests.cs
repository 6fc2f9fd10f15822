/*
 * Checks the SQL Server migration script generated from the design-time context: that migrations
 * appear in order with each raw SQL block inside its own migration, that the script parses as
 * T-SQL, and what one revert script contains.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Migrations.SqlServer.Data;
using Shared.Data.DbContexts;

namespace Tests;

public class SqlServerMigrationTests
{
    private readonly AppDbContext _context = new SqlServerDesignTimeDbContextFactory().CreateDbContext([]);

    [Fact]
    public void Script_HoldsEachMigrationInDateOrderWithItsSqlUnchanged()
    {
        string script = _context.GetService<IMigrator>().GenerateScript();
        var migrations = _context.GetService<IMigrationsAssembly>().Migrations;
        Assert.Equal(12, migrations.Count);

        int previous = 0;
        foreach (var (id, type) in migrations)
        {
            // Each migration's id appears quoted in its history insert; finding it past the
            // previous one proves the ids come in order.
            int recorded = script.IndexOf($"N'{id}'", previous, StringComparison.Ordinal);
            Assert.True(recorded > previous, $"{id} is not after the migration before it");

            var migration = _context.GetService<IMigrationsAssembly>().CreateMigration(type, _context.Database.ProviderName!);
            foreach (SqlOperation operation in migration.UpOperations.OfType<SqlOperation>())
            {
                int at = script.IndexOf(operation.Sql.Trim(), previous, StringComparison.Ordinal);
                // Each raw SqlOperation's trimmed SQL must lie between the previous migration's
                // history insert and this one's, so no block moved or changed.
                Assert.InRange(at, previous, recorded);
            }
            previous = recorded;
        }
    }

    [Fact]
    public void Script_ParsesAsTransactSql()
    {
        string script = _context.GetService<IMigrator>().GenerateScript();

        new TSql160Parser(initialQuotedIdentifiers: true).Parse(new StringReader(script), out IList<ParseError> errors);
        // Errors are projected to line and message so a failure shows where the script breaks.
        Assert.Empty(errors.Select(error => $"{error.Line}: {error.Message}"));
    }

    [Fact]
    public void RevertScript_OfUpdateEggProductionSystemNamesDropsItsColumns()
    {
        // Generating from the later migration to the earlier one yields the down script for the
        // later one only.
        string script = _context.GetService<IMigrator>().GenerateScript(
            "20250414170249_UpdateEggProductionSystemNames", "20250409103452_AddPrinterTerminalIdFieldsToTerminal");

        foreach (string column in new[] { "ConsumedByDevelopmentCount", "ConsumedByFatteningCount", "ProducedDoubleYolkCount", "SalesCount", "SoldDoubleYolkCount" })
        {
            Assert.Contains($"ALTER TABLE [EggProductions] DROP COLUMN [{column}];", script);
        }
        // Line endings are normalised so the history delete matches on any platform; the target
        // migration's own row stays.
        Assert.Contains("DELETE FROM [__EFMigrationsHistory]\nWHERE [MigrationId] = N'20250414170249_UpdateEggProductionSystemNames';", script.ReplaceLineEndings("\n"));
        Assert.DoesNotContain("AddPrinterTerminalIdFieldsToTerminal';", script);
    }
}
