using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.Sqlite.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250417093304_FixCodeMaxLengthInTerminal")]
    public partial class FixCodeMaxLengthInTerminal : Migration
    {
        /// <summary>Terminals after this migration, which SQLite's table rebuild copies.</summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder.HasAnnotation("ProductVersion", "10.0.15");

            modelBuilder.Entity("Shared.Common.Entities.Terminal", b =>
                {
                    b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("TEXT");
                    b.Property<string>("Code").IsRequired().HasMaxLength(50).HasColumnType("TEXT");
                    b.Property<string>("Name").IsRequired().HasColumnType("TEXT");
                    b.Property<string>("PalletLabelReport").HasColumnType("TEXT");
                    b.Property<int>("PalletLabelNumCopies").HasColumnType("INTEGER");
                    b.Property<Guid?>("PalletLabelPrinterTerminalId").HasColumnType("TEXT");
                    b.Property<string>("PalletLabelPrinter").HasColumnType("TEXT");
                    b.Property<string>("ExpPalletLabelReport").HasColumnType("TEXT");
                    b.Property<int>("ExpPalletLabelNumCopies").HasColumnType("INTEGER");
                    b.Property<Guid?>("ExpPalletLabelPrinterTerminalId").HasColumnType("TEXT");
                    b.Property<string>("ExpPalletLabelPrinter").HasColumnType("TEXT");
                    b.Property<string>("PackagingLabelReport").HasColumnType("TEXT");
                    b.Property<int>("PackagingLabelNumCopies").HasColumnType("INTEGER");
                    b.Property<Guid?>("PackagingLabelPrinterTerminalId").HasColumnType("TEXT");
                    b.Property<string>("PackagingLabelPrinter").HasColumnType("TEXT");
                    b.HasKey("Id");
                    b.ToTable("Terminals");
                });
        }
    }
}
