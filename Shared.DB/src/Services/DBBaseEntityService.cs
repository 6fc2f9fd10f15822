using Microsoft.EntityFrameworkCore;
using Shared.Common.Entities;
using Shared.Data.DbContexts;
using Shared.Events;
using Shared.Events.Interfaces;

namespace Shared.DB.Services;

/// <summary>
/// Reads and stores one entity type. Each call makes its own context, so a screen can run several
/// loads at once.
/// </summary>
public abstract class DBBaseEntityService<T> where T : BaseEntity
{
    protected readonly IDbContextFactory<AppDbContext> _contextFactory;
    protected readonly IEntityEventStore _entityEventStore;

    protected DBBaseEntityService(IDbContextFactory<AppDbContext> contextFactory, IEntityEventStore entityEventStore)
    {
        _contextFactory = contextFactory;
        _entityEventStore = entityEventStore;
    }

    public async Task<T?> FindByIdAsync(Guid id, params string[] includes)
    {
        return (await GetListAsync(query => query.Where(x => x.Id == id), includes)).FirstOrDefault();
    }

    /// <summary>
    /// Adds the entity when it has no id yet and updates it otherwise; the entities it reaches
    /// go the same way. Then tells the event store.
    /// </summary>
    public async Task SaveAsync(T entity)
    {
        await using (AppDbContext context = await _contextFactory.CreateDbContextAsync())
        {
            context.Update(entity);
            await context.SaveChangesAsync();
        }

        _entityEventStore.Publish(new EntitiesChangedEvent<T, Guid>());
    }

    protected async Task<List<T>> GetListAsync(Func<IQueryable<T>, IQueryable<T>> filter, params string[] includes)
    {
        await using AppDbContext context = await _contextFactory.CreateDbContextAsync();
        IQueryable<T> query = context.Set<T>();
        foreach (string include in includes)
        {
            query = query.Include(include);
        }
        return await filter(query).ToListAsync();
    }
}
