/*
 * Scalar settings read and write the wrapped Terminal directly. The template rules are wrapped
 * once, in the constructor, into a list that is not linked to the terminal. That list is written
 * back only when GetEntity runs, so rules added or removed in between stay out of the terminal
 * until then. The printer id and name pairs can only be read here.
 */
using Shared.Common.Entities;

namespace Shared.Common.Models;

/// <summary>
/// Edits one terminal in place; GetEntity hands back the terminal with the model's rules.
/// </summary>
public class TerminalModel
{
    private readonly Terminal _terminal;

    public TerminalModel(Terminal terminal)
    {
        _terminal = terminal;
        // Each rule model wraps the terminal's existing rule entity, so edits to a rule's fields
        // reach the terminal at once. Only adding or removing rules waits for GetEntity.
        TerminalDocumentTemplateRules = terminal.TerminalDocumentTemplateRules
            .Select(x => new TerminalDocumentTemplateRuleModel(x))
            .ToList();
    }

    public Guid? Id => _terminal.Id;

    public string Name => _terminal.Name;

    /// <summary>Whether the terminal is connected to the host's hub now; not stored.</summary>
    public bool IsConnected { get; set; }

    public string? PalletLabelReport
    {
        get => _terminal.PalletLabelReport;
        set => _terminal.PalletLabelReport = value;
    }

    public int PalletLabelNumCopies
    {
        get => _terminal.PalletLabelNumCopies;
        set => _terminal.PalletLabelNumCopies = value;
    }

    /// <summary>
    /// No setter, so the printer terminal id and printer name can only be read through this model.
    /// </summary>
    public Guid? PalletLabelPrinterTerminalId => _terminal.PalletLabelPrinterTerminalId;

    public string? PalletLabelPrinter => _terminal.PalletLabelPrinter;

    public string? ExpPalletLabelReport
    {
        get => _terminal.ExpPalletLabelReport;
        set => _terminal.ExpPalletLabelReport = value;
    }

    public int ExpPalletLabelNumCopies
    {
        get => _terminal.ExpPalletLabelNumCopies;
        set => _terminal.ExpPalletLabelNumCopies = value;
    }

    public Guid? ExpPalletLabelPrinterTerminalId => _terminal.ExpPalletLabelPrinterTerminalId;

    public string? ExpPalletLabelPrinter => _terminal.ExpPalletLabelPrinter;

    public string? PackagingLabelReport
    {
        get => _terminal.PackagingLabelReport;
        set => _terminal.PackagingLabelReport = value;
    }

    public int PackagingLabelNumCopies
    {
        get => _terminal.PackagingLabelNumCopies;
        set => _terminal.PackagingLabelNumCopies = value;
    }

    public Guid? PackagingLabelPrinterTerminalId => _terminal.PackagingLabelPrinterTerminalId;

    public string? PackagingLabelPrinter => _terminal.PackagingLabelPrinter;

    public List<TerminalDocumentTemplateRuleModel> TerminalDocumentTemplateRules { get; }

    public Terminal GetEntity()
    {
        // Replaces the terminal's rule list with the rule entities in the model's order, so a rule
        // removed from the model's list drops out here.
        _terminal.TerminalDocumentTemplateRules = TerminalDocumentTemplateRules.Select(x => x.GetEntity()).ToList();
        return _terminal;
    }
}
