/*
 * A terminal's code, name and label print settings. Pallet labels, Exp pallet labels and packaging
 * labels each have a report, a copy count and a printer. The printer is kept as the id of the
 * terminal that has it plus the printer's name. Document template rules hold the same kind of
 * settings per document type.
 */
namespace Shared.Common.Entities;

public class Terminal : BaseEntity
{
    public string Code { get; set; } = "";
    public string Name { get; set; } = "";
    public string? PalletLabelReport { get; set; }
    public int PalletLabelNumCopies { get; set; }
    public Guid? PalletLabelPrinterTerminalId { get; set; }
    public string? PalletLabelPrinter { get; set; }
    public string? ExpPalletLabelReport { get; set; }
    public int ExpPalletLabelNumCopies { get; set; }
    public Guid? ExpPalletLabelPrinterTerminalId { get; set; }
    public string? ExpPalletLabelPrinter { get; set; }
    public string? PackagingLabelReport { get; set; }
    public int PackagingLabelNumCopies { get; set; }
    public Guid? PackagingLabelPrinterTerminalId { get; set; }
    public string? PackagingLabelPrinter { get; set; }
    public List<TerminalDocumentTemplateRule> TerminalDocumentTemplateRules { get; set; } = new();
}
