namespace Shared.Common.Enums;

public enum InfeedTypeCode
{
    /// <summary>Eggs come from a pavilion through the accumulator.</summary>
    Accumulator,
    /// <summary>Eggs come from stock put on the grader's loader.</summary>
    Loader
}
