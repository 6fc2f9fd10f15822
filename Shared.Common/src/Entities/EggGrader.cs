namespace Shared.Common.Entities;

public class EggGrader : BaseEntity
{
    public string Name { get; set; } = "";
    /// <summary>For each track, the lanes its eggs can reach.</summary>
    public Dictionary<int, List<int>> TrackLaneMappings { get; set; } = new();
}
