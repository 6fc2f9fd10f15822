using Microsoft.AspNetCore.SignalR;
using Server.Client.Services;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Server.Hubs;

/// <summary>
/// Terminals connect here with their id ("?terminalId=..."). The hub keeps ApiHubService's list
/// of connected terminals and tells the event store when one connects or disconnects.
/// </summary>
public class TerminalHub : Hub
{
    private readonly ApiHubService _apiHubService;
    private readonly ITerminalService _terminalService;
    private readonly IEntityEventStore _entityEventStore;

    public TerminalHub(ApiHubService apiHubService, ITerminalService terminalService, IEntityEventStore entityEventStore)
    {
        _apiHubService = apiHubService;
        _terminalService = terminalService;
        _entityEventStore = entityEventStore;
    }

    public override async Task OnConnectedAsync()
    {
        string? terminalId = Context.GetHttpContext()?.Request.Query["terminalId"];
        var terminal = Guid.TryParse(terminalId, out Guid id) ? await _terminalService.FindByIdAsync(id) : null;

        // Only a stored terminal may connect.
        if (terminal == null)
        {
            Context.Abort();
            return;
        }

        _apiHubService.ConnectedTerminals[Context.ConnectionId] = id;
        _entityEventStore.Publish(new TerminalConnectedEvent(terminal));
    }

    public override async Task OnDisconnectedAsync(Exception? exception)
    {
        if (_apiHubService.ConnectedTerminals.TryRemove(Context.ConnectionId, out Guid id) &&
            await _terminalService.FindByIdAsync(id) is { } terminal)
        {
            _entityEventStore.Publish(new TerminalDisconnectedEvent(terminal));
        }
    }
}
