using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrations.Sqlite.Data.Migrations
{
    public partial class FixEggGradeCodeSeeds : Migration
    {
        /// <summary>
        /// EF Core creates migrations through a public parameterless constructor.
        /// </summary>
        public FixEggGradeCodeSeeds()
        {
        }
    }
}
