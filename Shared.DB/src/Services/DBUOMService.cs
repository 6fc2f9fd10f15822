/*
 * Loads units by id, such as the base unit AllocateBoxAsync needs, and saves them through the base
 * service.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Common.Entities;
using Shared.Data.DbContexts;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services;

public class DBUOMService : DBBaseEntityService<UOM>, IUOMService
{
    public DBUOMService(IDbContextFactory<AppDbContext> contextFactory, IEntityEventStore entityEventStore)
        : base(contextFactory, entityEventStore)
    {
    }
}
