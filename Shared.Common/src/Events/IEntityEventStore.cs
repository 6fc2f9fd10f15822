namespace Shared.Events.Interfaces;

public interface IEntityEventStore
{
    void RegisterHandler<TEvent>(Action<TEvent> handler);
    void Publish<TEvent>(TEvent evt);
}
