/*
 * Handlers are kept per event type in one dictionary, which also serves as the lock.
 * RegisterHandler adds a handler to its type's list and returns a Registration whose Dispose
 * removes it under the same lock. Publish copies the list under the lock and calls the copy
 * outside it. A handler can therefore register or dispose handlers while an event is being
 * delivered; such changes take effect from the next Publish.
 */
using Shared.Events.Interfaces;

namespace Shared.Events;

/// <summary>
/// Keeps the handlers in this process and calls each handler of an event's type, on the
/// publisher's thread.
/// </summary>
public class EntityEventStore : IEntityEventStore
{
    private readonly Dictionary<Type, List<Delegate>> _handlers = new();

    public IDisposable RegisterHandler<TEvent>(Action<TEvent> handler)
    {
        lock (_handlers)
        {
            if (!_handlers.TryGetValue(typeof(TEvent), out List<Delegate>? handlers))
            {
                _handlers[typeof(TEvent)] = handlers = new List<Delegate>();
            }
            handlers.Add(handler);
            return new Registration(() =>
            {
                lock (_handlers)
                {
                    handlers.Remove(handler);
                }
            });
        }
    }

    public void Publish<TEvent>(TEvent evt)
    {
        List<Delegate> handlers;
        lock (_handlers)
        {
            handlers = _handlers.TryGetValue(typeof(TEvent), out List<Delegate>? registered) ? registered.ToList() : new();
        }

        foreach (Action<TEvent> handler in handlers)
        {
            handler(evt);
        }
    }

    private sealed class Registration(Action unregister) : IDisposable
    {
        public void Dispose() => unregister();
    }
}
