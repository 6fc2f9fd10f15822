/*
 * Lists terminal printers through the base service, with optional navigations and an inactive
 * switch.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Common.Entities;
using Shared.Data.DbContexts;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services;

public class DBTerminalPrinterService : DBBaseEntityService<TerminalPrinter>, ITerminalPrinterService
{
    public DBTerminalPrinterService(IDbContextFactory<AppDbContext> contextFactory, IEntityEventStore entityEventStore)
        : base(contextFactory, entityEventStore)
    {
    }

    /// <summary>
    /// With includeInactive true, every printer comes back. With false, only the active ones do.
    /// The includes are navigation paths such as Terminal.
    /// </summary>
    public Task<List<TerminalPrinter>> GetAllAsync(string[] includes, bool includeInactive)
    {
        return GetListAsync(query => query.Where(x => includeInactive || x.IsActive), includes);
    }
}
