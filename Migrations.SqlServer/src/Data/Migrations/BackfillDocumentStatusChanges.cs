using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Shared.Data.DbContexts;
using SqlKata.Execution;
using System.Runtime.CompilerServices;
#nullable enable
namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250801110920_BackfillDocumentStatusChanges")]
    public partial class BackfillDocumentStatusChanges : Migration
    {
        /// <summary>
        /// Migrations are created by the EF Core tooling through this parameterless constructor, so
        /// it must stay public and take no arguments.
        /// </summary>
        public BackfillDocumentStatusChanges() { }

        /// <summary>
        /// A document without any status change gets one, to the status it has now.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.Sql("""
                INSERT INTO DocumentStatusChanges (Id, DocumentId, DocumentStatusId, CreatedTime)
                SELECT NEWID(), d.Id, d.DocumentStatusId, SYSUTCDATETIME()
                FROM Documents d
                WHERE d.DocumentStatusId IS NOT NULL
                  AND NOT EXISTS (SELECT 1 FROM DocumentStatusChanges c WHERE c.DocumentId = d.Id);
                """);
        }

        /// <summary>
        /// A backfilled change cannot be told from one a user made, so they stay.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
