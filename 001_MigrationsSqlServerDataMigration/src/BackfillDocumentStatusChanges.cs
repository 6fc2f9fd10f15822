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
    }
}
