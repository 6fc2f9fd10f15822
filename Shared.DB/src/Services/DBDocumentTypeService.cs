/*
 * Lists document types, optionally narrowed by their active flag, through the shared base service.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Common.Entities;
using Shared.Common.Filters;
using Shared.Data.DbContexts;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services;

public class DBDocumentTypeService : DBBaseEntityService<DocumentType>, IDocumentTypeService
{
    public DBDocumentTypeService(IDbContextFactory<AppDbContext> contextFactory, IEntityEventStore entityEventStore)
        : base(contextFactory, entityEventStore)
    {
    }

    /// <summary>
    /// A null IsActive keeps every type. True or false keeps only the types whose flag matches. No
    /// navigations are included.
    /// </summary>
    public Task<List<DocumentType>> GetAllAsync(DocumentTypeFilter filter)
    {
        return GetListAsync(query => query.Where(x => filter.IsActive == null || x.IsActive == filter.IsActive));
    }
}
