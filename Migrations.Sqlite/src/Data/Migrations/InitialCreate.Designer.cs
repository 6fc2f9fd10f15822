using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.Sqlite.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250401000000_InitialCreate")]
    partial class InitialCreate
    {
        /// <summary>EggProductions as this migration makes it, which reverting UpdateEggProductionSystemNames rebuilds on SQLite.</summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder.HasAnnotation("ProductVersion", "10.0.15");

            modelBuilder.Entity("EggProduction", b =>
                {
                    b.Property<long>("Id").ValueGeneratedOnAdd().HasColumnType("INTEGER").HasAnnotation("Sqlite:Autoincrement", true);
                    b.Property<DateTime>("ProductionDate").HasColumnType("TEXT");
                    b.Property<int>("ProducedCount").HasColumnType("INTEGER");
                    b.HasKey("Id");
                    b.ToTable("EggProductions");
                });
        }
    }
}
