/*
 * Finds a terminal by id with the given includes, and saves a terminal.
 */
using Shared.Common.Entities;

namespace Shared.Interfaces;

public interface ITerminalService
{
    Task<Terminal?> FindByIdAsync(Guid id, params string[] includes);
    Task SaveAsync(Terminal terminal);
}
