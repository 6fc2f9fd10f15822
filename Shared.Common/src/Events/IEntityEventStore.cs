namespace Shared.Events.Interfaces;

public interface IEntityEventStore
{
    /// <summary>Disposing what this returns takes the handler out again.</summary>
    IDisposable RegisterHandler<TEvent>(Action<TEvent> handler);
    void Publish<TEvent>(TEvent evt);
}
