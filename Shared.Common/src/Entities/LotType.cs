/*
 * A lot type and which of four lot attributes it asks for. Each requirement defaults to Ignore,
 * the enum's first member, until set. RawEggId is one fixed id.
 */
using Shared.Common.Enums;

namespace Shared.Common.Entities;

public class LotType : BaseEntity
{
    public static readonly Guid RawEggId = new("00000000-0000-0000-0004-000000000001");

    public string Code { get; set; } = "";
    public PropertyRequirement EggProducerCodeRequirement { get; set; }
    public PropertyRequirement LayDateRequirement { get; set; }
    public PropertyRequirement BestBeforeDateRequirement { get; set; }
    public PropertyRequirement ProductionDateRequirement { get; set; }
}
