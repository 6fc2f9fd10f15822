using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.Sqlite.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250602101500_AddPackSpecLevel")]
    partial class AddPackSpecLevel
    {
        /// <summary>PackSpecWarehouses before its audit columns, which reverting PackSpecWarehouses rebuilds on SQLite.</summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder.HasAnnotation("ProductVersion", "10.0.15");

            modelBuilder.Entity("PackSpec", b =>
                {
                    b.Property<long>("Id").HasColumnType("INTEGER");
                    b.HasKey("Id");
                    b.ToTable("PackSpecs");
                });
            modelBuilder.Entity("Location", b =>
                {
                    b.Property<Guid>("Id").HasColumnType("TEXT");
                    b.HasKey("Id");
                    b.ToTable("Locations");
                });
            modelBuilder.Entity("PackSpecWarehouse", b =>
                {
                    b.Property<long>("Id").ValueGeneratedOnAdd().HasColumnType("INTEGER").HasAnnotation("Sqlite:Autoincrement", true);
                    b.Property<long>("PackSpecId").HasColumnType("INTEGER");
                    b.Property<Guid>("LocationId").HasColumnType("TEXT");
                    b.HasKey("Id");
                    b.ToTable("PackSpecWarehouses");
                    b.HasOne("PackSpec", null).WithMany().HasForeignKey("PackSpecId").OnDelete(DeleteBehavior.Cascade).IsRequired();
                    b.HasOne("Location", null).WithMany().HasForeignKey("LocationId").OnDelete(DeleteBehavior.Cascade).IsRequired();
                });
        }
    }
}
