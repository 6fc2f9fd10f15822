/*
 * Finds a lot type by id with the given include names; the result may be null.
 */
using Shared.Common.Entities;

namespace Shared.Interfaces;

public interface ILotTypeService
{
    Task<LotType?> FindByIdAsync(Guid id, params string[] includes);
}
