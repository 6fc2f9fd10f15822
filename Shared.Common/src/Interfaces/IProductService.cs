/*
 * Lists the products that match a ProductFilter, with the given include names.
 */
using Shared.Common.Entities;
using Shared.Common.Filters;

namespace Shared.Interfaces;

public interface IProductService
{
    Task<List<Product>> GetAllAsync(ProductFilter filter, string[] includes);
}
