namespace Server.Client.Models;

/// <summary>
/// Placeholder for the quality checks of an allocation: five pass/fail parameters.
/// </summary>
public record DummyQualityControlModel
{
    public bool Parameter1 { get; set; }
    public bool Parameter2 { get; set; }
    public bool Parameter3 { get; set; }
    public bool Parameter4 { get; set; }
    public bool Parameter5 { get; set; }
}
