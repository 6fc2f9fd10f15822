/*
 * Loads Series rows by id and saves them through the base service, with a new context for each
 * call.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Common.Entities;
using Shared.Data.DbContexts;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services;

public class DBSequenceCounterService : DBBaseEntityService<Series>, ISequenceCounterService
{
    public DBSequenceCounterService(IDbContextFactory<AppDbContext> contextFactory, IEntityEventStore entityEventStore)
        : base(contextFactory, entityEventStore)
    {
    }
}
