namespace Shared.Common.Entities;

public class Location : BaseEntity
{
    public string Name { get; set; } = "";
    /// <summary>The producer code of a pavilion (laying house).</summary>
    public string? EggProducerCode { get; set; }
}
