namespace Shared.Common.Entities;

public class EggProductionSystem : BaseEntity
{
    /// <summary>The EU digit (0 organic, 1 free range, 2 barn, 3 cage) that opens a producer code.</summary>
    public int Code { get; set; }
    public string Name { get; set; } = "";
}
