namespace Shared.Events;

/// <summary>Published after entities of TEntity were stored.</summary>
public record EntitiesChangedEvent<TEntity, TKey>;
