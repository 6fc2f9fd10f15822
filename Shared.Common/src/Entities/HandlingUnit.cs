/*
 * A handling unit, shown by its HandlingUnitIdentifier, which starts as an empty string.
 */
namespace Shared.Common.Entities;

public class HandlingUnit : BaseEntity
{
    public string HandlingUnitIdentifier { get; set; } = "";
}
