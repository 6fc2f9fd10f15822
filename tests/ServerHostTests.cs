/*
 * Starts the server host in memory against a test database, loads the example data, and checks the
 * rendered pages and the terminal hub. Pages are fetched in pt-PT and HTML-decoded before
 * matching, then a terminal connects to the hub so the API hub service can be asked which
 * terminals are connected.
 */
using System.Net;
using Microsoft.AspNetCore.Http.Connections;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Server.Client.Services;
using Shared.Data.DbContexts;

namespace Tests;

public class ServerHostTests
{
    [Fact]
    public async Task Host_ServesTheExampleAndListsAConnectedTerminal()
    {
        using var database = new TestDatabase();
        // Points the host at the test database through the connection string key the server reads.
        await using var factory = new WebApplicationFactory<Program>().WithWebHostBuilder(builder => builder
            .UseSetting("ConnectionStrings:Erp", database.ConnectionString)
            .UseSetting("Urls", ""));
        using HttpClient client = factory.CreateClient();
        client.DefaultRequestHeaders.AcceptLanguage.ParseAdd("pt-PT");

        using (AppDbContext context = database.ContextFactory.CreateDbContext())
        {
            // The example data is loaded after CreateClient has started the host.
            context.Database.ExecuteSqlRaw(File.ReadAllText("ExampleData.sql"));
        }

        string terminals = WebUtility.HtmlDecode(await client.GetStringAsync("/"));
        Assert.Contains("Terminal Receção", terminals);
        Assert.Contains("documents/a0000000-0000-0000-0000-000000000001", terminals);
        string receipt = WebUtility.HtmlDecode(await client.GetStringAsync("/documents/a0000000-0000-0000-0000-000000000001"));
        Assert.Contains("Ovos Crus Ar Livre", receipt);
        Assert.Contains("QV-0601", receipt);
        Assert.Contains("01/06/2025", receipt); // the lot's lay date in the browser's culture

        var terminalId = new Guid("20000000-0000-0000-0000-000000000002");
        await using var connection = new HubConnectionBuilder()
            .WithUrl(new Uri(factory.Server.BaseAddress, $"hubs/terminals?terminalId={terminalId}"), options =>
            {
                options.Transports = HttpTransportType.LongPolling;
                // Long polling through the test server's handler keeps the hub traffic in memory,
                // since the test server opens no real socket.
                options.HttpMessageHandlerFactory = _ => factory.Server.CreateHandler();
            })
            .Build();
        await connection.StartAsync();

        // The hub may still be in OnConnectedAsync when the handshake has completed.
        var apiHubService = factory.Services.GetRequiredService<ApiHubService>();
        // Polls up to 50 times at 100 ms, about five seconds, before the final assertion.
        for (int i = 0; i < 50 && !(await apiHubService.GetConnectedTerminalIdsAsync()).Contains(terminalId); i++)
        {
            await Task.Delay(100);
        }
        Assert.Contains(terminalId, await apiHubService.GetConnectedTerminalIdsAsync());
    }
}
