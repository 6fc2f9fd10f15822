namespace Shared.Common.Enums;

public enum DocumentLineType
{
    Standard,
    /// <summary>A line that a production batch consumes.</summary>
    Component
}
