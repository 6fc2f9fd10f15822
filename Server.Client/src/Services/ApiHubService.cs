using System.Collections.Concurrent;

namespace Server.Client.Services;

/// <summary>
/// The terminals connected to the host's hub. The hub keeps ConnectedTerminals: one entry per
/// connection, from its connection id to the terminal id.
/// </summary>
public class ApiHubService
{
    public ConcurrentDictionary<string, Guid> ConnectedTerminals { get; } = new();

    public Task<List<Guid>> GetConnectedTerminalIdsAsync()
    {
        return Task.FromResult(ConnectedTerminals.Values.Distinct().ToList());
    }
}
