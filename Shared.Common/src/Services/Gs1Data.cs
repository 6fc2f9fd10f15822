namespace Shared.Client.Services;

/// <summary>What a GS1-128 label says about the goods it is on.</summary>
public class Gs1Data
{
    /// <summary>AI 37: count of trade items.</summary>
    public int? TradeItemCount { get; set; }
    /// <summary>AI 30: variable count of items.</summary>
    public int? VariableCount { get; set; }
    /// <summary>AI 10: batch or lot number.</summary>
    public string? BatchOrLot { get; set; }
    /// <summary>AI 15: best before date.</summary>
    public DateTime? BestBeforeDate { get; set; }
}
