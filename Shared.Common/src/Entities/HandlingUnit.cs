namespace Shared.Common.Entities;

public class HandlingUnit : BaseEntity
{
    public string HandlingUnitIdentifier { get; set; } = "";
    public Guid? HandlingUnitTypeId { get; set; }
    public HandlingUnitType? HandlingUnitType { get; set; }
}
