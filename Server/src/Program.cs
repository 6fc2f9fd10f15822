using System.Globalization;
using Microsoft.EntityFrameworkCore;
using Server;
using Server.Components;
using Server.Hubs;
using Shared.Data.DbContexts;

var builder = WebApplication.CreateBuilder(args);

// The static files of MudBlazor and the screens, also when run from the build output.
builder.WebHost.UseStaticWebAssets();

builder.Services.AddRazorComponents().AddInteractiveServerComponents();
builder.Services.AddErpServices(builder.Configuration);

var app = builder.Build();

// The database is taken to the last migration before anything is served.
using (AppDbContext context = app.Services.GetRequiredService<IDbContextFactory<AppDbContext>>().CreateDbContext())
{
    context.Database.Migrate();
}

// The screens format dates in the browser's culture, which it names in Accept-Language.
app.UseRequestLocalization(options => options.AddSupportedCultures(
    CultureInfo.GetCultures(CultureTypes.AllCultures).Select(culture => culture.Name).ToArray()));
app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<App>().AddInteractiveServerRenderMode();
app.MapHub<TerminalHub>("/hubs/terminals");

app.Run();
