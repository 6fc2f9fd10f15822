using Bunit;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor;
using Server;

namespace Tests;

/// <summary>
/// A bUnit context with the services the host registers, on a migrated SQLite file, and the
/// MudBlazor providers the screens need.
/// </summary>
public sealed class ScreenTestContext : IAsyncDisposable
{
    public ScreenTestContext(string reportsFolder = "Reports")
    {
        var configuration = new ConfigurationBuilder()
            .AddInMemoryCollection(new Dictionary<string, string?>
            {
                ["ConnectionStrings:Erp"] = Database.ConnectionString,
                ["Reports:Folder"] = reportsFolder
            })
            .Build();
        Bunit.Services.AddErpServices(configuration);
        Bunit.JSInterop.Mode = JSRuntimeMode.Loose;
    }

    public TestDatabase Database { get; } = new();
    public BunitContext Bunit { get; } = new();

    /// <summary>Renders the popover, snackbar and dialog providers; dialogs show in the last.</summary>
    public IRenderedComponent<MudDialogProvider> RenderProviders()
    {
        Bunit.Render<MudPopoverProvider>();
        Bunit.Render<MudSnackbarProvider>();
        return Bunit.Render<MudDialogProvider>();
    }

    public T Get<T>() where T : notnull => Bunit.Services.GetRequiredService<T>();

    public async ValueTask DisposeAsync()
    {
        await Bunit.DisposeAsync();
        Database.Dispose();
    }
}
