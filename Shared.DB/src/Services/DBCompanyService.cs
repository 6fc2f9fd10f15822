/*
 * Reads the company record through the shared base service, using a new context for each call.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Common.Entities;
using Shared.Data.DbContexts;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services;

public class DBCompanyService : DBBaseEntityService<Company>, ICompanyService
{
    public DBCompanyService(IDbContextFactory<AppDbContext> contextFactory, IEntityEventStore entityEventStore)
        : base(contextFactory, entityEventStore)
    {
    }

    /// <summary>
    /// Takes the first row, or null when the table is empty. With no ordering, which row comes back
    /// when several exist is not fixed.
    /// </summary>
    public async Task<Company?> GetAsync()
    {
        return (await GetListAsync(query => query.Take(1))).FirstOrDefault();
    }
}
