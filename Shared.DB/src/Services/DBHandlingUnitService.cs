/*
 * Gives handling units the base service's lookup by id and its save, each of which makes its own
 * context. It adds nothing else.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Common.Entities;
using Shared.Data.DbContexts;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services;

public class DBHandlingUnitService : DBBaseEntityService<HandlingUnit>, IHandlingUnitService
{
    public DBHandlingUnitService(IDbContextFactory<AppDbContext> contextFactory, IEntityEventStore entityEventStore)
        : base(contextFactory, entityEventStore)
    {
    }
}
