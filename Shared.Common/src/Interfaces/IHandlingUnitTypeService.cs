/*
 * Lists all handling unit types, taking no filter.
 */
using Shared.Common.Entities;

namespace Shared.Interfaces;

public interface IHandlingUnitTypeService
{
    Task<List<HandlingUnitType>> GetAllAsync();
}
