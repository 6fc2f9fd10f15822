using Shared.Common.Entities;

namespace Shared.Interfaces;

public interface ITerminalPrinterService
{
    /// <param name="includeInactive">false leaves out the printers that are not active.</param>
    Task<List<TerminalPrinter>> GetAllAsync(string[] includes, bool includeInactive);
}
