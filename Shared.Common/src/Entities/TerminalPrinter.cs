/*
 * A named printer that belongs to a terminal and is active by default.
 */
namespace Shared.Common.Entities;

public class TerminalPrinter : BaseEntity
{
    public Guid? TerminalId { get; set; }
    public Terminal? Terminal { get; set; }
    public string Name { get; set; } = "";
    public bool IsActive { get; set; } = true;
}
