namespace Shared.Common.Entities;

public class TerminalDocumentTemplateRule : BaseEntity
{
    public Guid? TerminalId { get; set; }
    public Guid? DocumentTypeId { get; set; }
    public DocumentType? DocumentType { get; set; }
    public string? Report { get; set; }
    /// <summary>The printer is kept as the terminal that has it and its name.</summary>
    public Guid? PrinterTerminalId { get; set; }
    public string? Printer { get; set; }
}
