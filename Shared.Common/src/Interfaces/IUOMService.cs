/*
 * Finds a UOM by id with the given includes; the result may be null.
 */
using Shared.Common.Entities;

namespace Shared.Interfaces;

public interface IUOMService
{
    Task<UOM?> FindByIdAsync(Guid id, params string[] includes);
}
