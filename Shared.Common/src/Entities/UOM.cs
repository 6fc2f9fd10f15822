/*
 * A UOM known by its Name, with BaseUnitId as one fixed id.
 */
namespace Shared.Common.Entities;

public class UOM : BaseEntity
{
    public static readonly Guid BaseUnitId = new("00000000-0000-0000-0002-000000000001");

    public string Name { get; set; } = "";
}
