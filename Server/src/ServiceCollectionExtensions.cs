/*
 * Registers everything the web host needs in one call, which Program.cs makes before Build.
 * Objects shared across the whole process are singletons: the event store, the hub's connection
 * map and the report folder service. The layout service, the barcode processor and every DB
 * service are scoped instead.
 */
using Microsoft.EntityFrameworkCore;
using MudBlazor.Services;
using Reporting.Interfaces;
using Server.Client.Services;
using Server.Services;
using Shared.Client.Services;
using Shared.Data.DbContexts;
using Shared.DB.Services;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Server;

public static class ServiceCollectionExtensions
{
    /// <summary>
    /// Everything the screens use: MudBlazor, the database on SQLite ("ConnectionStrings:Erp"),
    /// the DB services, the event store, the layout and hub services, the barcode processor and
    /// the report files under "Reports:Folder".
    /// </summary>
    public static IServiceCollection AddErpServices(this IServiceCollection services, IConfiguration configuration)
    {
        services.AddMudServices();
        // A factory rather than a single context, so that Program.cs can create one to migrate
        // before serving. Migrations come from the Migrations.Sqlite assembly, as in the
        // design-time factory.
        services.AddDbContextFactory<AppDbContext>(options => options.UseSqlite(
            configuration.GetConnectionString("Erp"),
            x => x.MigrationsAssembly("Migrations.Sqlite")));

        services.AddSingleton<IEntityEventStore, EntityEventStore>();
        // A singleton, so every TerminalHub instance writes to and reads from the same
        // ConnectedTerminals map.
        services.AddSingleton<ApiHubService>();
        services.AddScoped<LayoutService>();
        services.AddScoped<BarcodeProcessor>();
        // The folder is read once, at startup. Without the setting it is "Reports", relative to
        // the current folder.
        services.AddSingleton<IReportFileService>(new FolderReportFileService(configuration["Reports:Folder"] ?? "Reports"));

        services.AddScoped<ICompanyService, DBCompanyService>();
        services.AddScoped<IDocumentTypeService, DBDocumentTypeService>();
        services.AddScoped<IHandlingUnitService, DBHandlingUnitService>();
        services.AddScoped<IHandlingUnitTypeService, DBHandlingUnitTypeService>();
        services.AddScoped<IInventoryService, DBInventoryService>();
        services.AddScoped<ILotService, DBLotService>();
        services.AddScoped<ILotTypeService, DBLotTypeService>();
        services.AddScoped<IProductService, DBProductService>();
        services.AddScoped<IProductionRunService, DBProductionRunService>();
        services.AddScoped<ISequenceCounterService, DBSequenceCounterService>();
        services.AddScoped<ISupplierService, DBSupplierService>();
        services.AddScoped<ITerminalPrinterService, DBTerminalPrinterService>();
        services.AddScoped<ITerminalService, DBTerminalService>();
        services.AddScoped<IUOMService, DBUOMService>();
        return services;
    }
}
