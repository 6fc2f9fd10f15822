using Shared.Common.Entities;

namespace Shared.Common.Models;

/// <summary>
/// One document template rule of a terminal. A rule keeps its printer as the terminal that has it
/// and the printer's name, so choosing a TerminalPrinter sets that pair.
/// </summary>
public class TerminalDocumentTemplateRuleModel
{
    private readonly TerminalDocumentTemplateRule _rule;
    private TerminalPrinter? _terminalPrinter;

    public TerminalDocumentTemplateRuleModel() : this(new TerminalDocumentTemplateRule())
    {
    }

    public TerminalDocumentTemplateRuleModel(TerminalDocumentTemplateRule rule)
    {
        _rule = rule;
    }

    public DocumentType? DocumentType
    {
        get => _rule.DocumentType;
        set
        {
            _rule.DocumentType = value;
            _rule.DocumentTypeId = value?.Id;
        }
    }

    public Guid? DocumentTypeId => _rule.DocumentType?.Id ?? _rule.DocumentTypeId;

    public TerminalPrinter? TerminalPrinter
    {
        get => _terminalPrinter;
        set
        {
            _terminalPrinter = value;
            _rule.PrinterTerminalId = value?.TerminalId;
            _rule.Printer = value?.Name;
        }
    }

    public string? Report
    {
        get => _rule.Report;
        set => _rule.Report = value;
    }

    public Guid? PrinterTerminalId => _rule.PrinterTerminalId;

    public string? Printer => _rule.Printer;

    public TerminalDocumentTemplateRule GetEntity() => _rule;
}
