/*
 * One supply of a production run: its status, the grader tracks it feeds, and how its eggs come
 * in. InfeedTypeCode is null until set. The pavilion and egg production system are each kept as an
 * id plus a navigation.
 */
using Shared.Common.Enums;

namespace Shared.Common.Entities;

public class ProductionRunSupply : BaseEntity
{
    public Guid? ProductionRunId { get; set; }
    public Guid? ProductionRunSupplyStatusId { get; set; }
    public ProductionRunSupplyStatus ProductionRunSupplyStatus { get; set; } = null!;
    /// <summary>The egg grader tracks this supply feeds.</summary>
    public List<int> Tracks { get; set; } = new();
    public InfeedTypeCode? InfeedTypeCode { get; set; }
    public Guid? PavillionId { get; set; }
    public Location? Pavillion { get; set; }
    public Guid? EggProductionSystemId { get; set; }
    public EggProductionSystem? EggProductionSystem { get; set; }
}
