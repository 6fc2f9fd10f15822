/*
 * Lists products that match a product filter, loading whatever navigation paths the caller passes,
 * such as ProductUtil.MinimalIncludes.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Common.Entities;
using Shared.Common.Filters;
using Shared.Data.DbContexts;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services;

public class DBProductService : DBBaseEntityService<Product>, IProductService
{
    public DBProductService(IDbContextFactory<AppDbContext> contextFactory, IEntityEventStore entityEventStore)
        : base(contextFactory, entityEventStore)
    {
    }

    /// <summary>
    /// Each null filter field skips its condition, and the others combine with AND. An empty id
    /// list matches nothing, so a product passes only when every condition that was given holds.
    /// </summary>
    public Task<List<Product>> GetAllAsync(ProductFilter filter, string[] includes)
    {
        return GetListAsync(query => query
            .Where(x => filter.IsActive == null || x.IsActive == filter.IsActive)
            .Where(x => filter.ProductTypeIds == null || filter.ProductTypeIds.Contains(x.ProductTypeId!.Value))
            .Where(x => filter.EggProductionSystemIds == null || filter.EggProductionSystemIds.Contains(x.EggProductionSystemId!.Value))
            .Where(x => filter.EggGradeId == null || x.EggGradeId == filter.EggGradeId), includes);
    }
}
