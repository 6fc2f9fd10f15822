using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;
using SqlKata.Execution;

namespace Migrations.SqlServer.Data.Migrations;

[DbContext(typeof(AppDbContext))]
[Migration("20251107112453_BackfillCodeInDriver")]
public partial class BackfillCodeInDriver : Migration
{
    /// <summary>
    /// Rows qualify only when Code is NULL and PersonalCode and the linked token event's Code are
    /// both empty or both NULL. A driver with no linked token event gets a NULL te.Code from the
    /// left join, so it counts on the NULL side. Ids from 1 to 900000 get a code from the Id, each
    /// its own: 334567 % 900000 = 334567, plus 100000 gives "434567". The other rows, and those
    /// whose code a driver already holds, get one at random that no driver holds yet. Every code
    /// falls between 100000 and 999999.
    /// </summary>
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Each pass sets Code, so updated rows stop matching; the loop ends once a pass updates
        // fewer than @batchSize rows.
        migrationBuilder.Sql("""
                             -- This script generates a unique 6-digit Code for each Driver row if Code is NULL or empty.
                             -- It attempts to be efficient by:
                             -- 1. First updating rows with ID values from 1 to 900000 using a modulo-based calculation.
                             -- 2. Falling back to a slower random generation for the remaining rows.

                             -- Ensure the batch size is reasonable to avoid transaction log issues.
                             DECLARE @batchSize INT = 100000;

                             WHILE 1 = 1
                             BEGIN
                                 UPDATE TOP (@batchSize) d
                                 SET Code = FORMAT(ABS(d.Id % 900000) + 100000, '000000')
                                 FROM Drivers d
                                 LEFT JOIN TokenEvents te ON d.LinkedTokenEventId = te.Id
                                 WHERE ((d.PersonalCode = '' AND te.Code = '') OR (d.PersonalCode IS NULL AND te.Code IS NULL)) AND d.Code IS NULL AND d.Id BETWEEN 1 AND 900000
                                     AND NOT EXISTS (SELECT 1 FROM Drivers x WHERE x.Code = FORMAT(ABS(d.Id % 900000) + 100000, '000000'));

                                 -- If we've processed all rows with these IDs, break the loop.
                                  IF @@ROWCOUNT < @batchSize
                                      BREAK;
                             END

                             -- Handle the remaining drivers (har ID) with a random approach, one row at a time,
                             -- each with a code that no driver holds yet.
                             -- This is necessary because the modulo trick doesn't work with negative IDs, repeats
                             -- itself above 900000 and may give a code that a driver already holds.
                             DECLARE @code NVARCHAR(6);

                             WHILE 1 = 1
                             BEGIN
                                 SET @code = FORMAT(ABS(CHECKSUM(NEWID()) % 900000) + 100000, '000000');
                                 IF EXISTS (SELECT 1 FROM Drivers WHERE Code = @code)
                                     CONTINUE;

                                 UPDATE TOP (1) d
                                 SET Code = @code
                                 FROM Drivers d
                                 LEFT JOIN TokenEvents te ON d.LinkedTokenEventId = te.Id
                                 WHERE ((d.PersonalCode = '' AND te.Code = '') OR (d.PersonalCode IS NULL AND te.Code IS NULL)) AND d.Code IS NULL AND d.Id <> 0;

                                 IF @@ROWCOUNT = 0
                                     BREAK;
                             END
                             """);
    }

    /// <summary>
    /// Reverting leaves the backfilled codes in place.
    /// </summary>
    protected override void Down(MigrationBuilder migrationBuilder)
    {
    }
}
