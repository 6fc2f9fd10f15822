/*
 * Finds a supplier by id with the given includes, and saves a supplier.
 */
using Shared.Common.Entities;

namespace Shared.Interfaces;

public interface ISupplierService
{
    Task<Supplier?> FindByIdAsync(Guid id, params string[] includes);
    Task SaveAsync(Supplier supplier);
}
