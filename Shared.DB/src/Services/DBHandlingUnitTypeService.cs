/*
 * Reads handling unit types through the shared base service, using a new context for each call.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Common.Entities;
using Shared.Data.DbContexts;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services;

public class DBHandlingUnitTypeService : DBBaseEntityService<HandlingUnitType>, IHandlingUnitTypeService
{
    public DBHandlingUnitTypeService(IDbContextFactory<AppDbContext> contextFactory, IEntityEventStore entityEventStore)
        : base(contextFactory, entityEventStore)
    {
    }

    /// <summary>
    /// Returns every handling unit type, with no filter and no navigations loaded.
    /// </summary>
    public Task<List<HandlingUnitType>> GetAllAsync()
    {
        return GetListAsync(query => query);
    }
}
