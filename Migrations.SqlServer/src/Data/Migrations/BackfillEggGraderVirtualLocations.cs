/*
 * Renames up to two locations that have no farm and carry either test name to egg grader test
 * names, and Down renames them back. Both directions first check that dbo.Locations exists, so
 * each does nothing when the table is absent.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using SqlKata.Compilers;
using SqlKata.Execution;
using Shared.Data.DbContexts;
using System.Transactions;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20251006154149_BackfillEggGraderVirtualLocations")]
    public partial class BackfillEggGraderVirtualLocations : Migration
    {
        public BackfillEggGraderVirtualLocations()
        {
        }

        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The log delete runs first and uses the same TOP 2, lowest-Id selection as the
            // rename, because once renamed the rows no longer match the test names. ROW_NUMBER
            // orders by Id, so with candidates 7 and 12, row 7 becomes the Dozer location and 12
            // the Crate location, whichever test name each had. A single match becomes Dozer.
            migrationBuilder.Sql(@"
IF OBJECT_ID('dbo.Locations','U') IS NOT NULL
BEGIN
  -- Delete Log records for the locations that are renamed below
  DELETE l FROM dbo.Logs l
  INNER JOIN dbo.Locations x ON l.LocationId = x.Id
  WHERE x.Id IN (SELECT TOP 2 Id FROM dbo.Locations WHERE FarmId IS NULL AND Name IN ('TestLocation','StaffTestingLocation') ORDER BY Id);

  WITH cand AS (
    SELECT TOP 2 Id, ROW_NUMBER() OVER(ORDER BY Id) AS rn
    FROM Locations WHERE FarmId IS NULL AND Name IN ('TestLocation','StaffTestingLocation') ORDER BY Id
  )
  UPDATE x SET Name = CASE WHEN c.rn=1 THEN 'Egg Grader Test Dozer Location' ELSE 'Egg Grader Test Crate Location' END
  FROM dbo.Locations x INNER JOIN cand c ON c.Id = x.Id;
END
");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The lowest-Id match becomes TestLocation and the next becomes StaffTestingLocation,
            // whatever each was called before Up. The logs that Up deleted are not restored.
            migrationBuilder.Sql(@"
IF OBJECT_ID('dbo.Locations','U') IS NOT NULL
BEGIN
  WITH cand AS (
    SELECT TOP 2 Id, ROW_NUMBER() OVER(ORDER BY Id) AS rn
    FROM Locations WHERE FarmId IS NULL AND Name IN ('Egg Grader Test Dozer Location','Egg Grader Test Crate Location') ORDER BY Id
  )
  UPDATE x SET Name = CASE WHEN c.rn=1 THEN 'TestLocation' ELSE 'StaffTestingLocation' END
  FROM dbo.Locations x INNER JOIN cand c ON c.Id = x.Id;
END
");
        }
    }
}
