using Shared.Common.Entities;

namespace Shared.Util;

public static class TerminalUtil
{
    /// <summary>What the terminal settings dialog loads with a terminal.</summary>
    public static readonly string[] EditIncludes =
    [
        $"{nameof(Terminal.TerminalDocumentTemplateRules)}.{nameof(TerminalDocumentTemplateRule.DocumentType)}"
    ];
}
