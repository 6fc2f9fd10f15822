namespace Shared.Common.Entities;

/// <summary>
/// Every entity is keyed by a Guid that stays null until the entity is stored.
/// </summary>
public abstract class BaseEntity
{
    public Guid? Id { get; set; }
}
