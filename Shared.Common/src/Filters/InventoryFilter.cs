/*
 * Criteria for listing stock levels by product ids, location ids and one handling unit.
 */
namespace Shared.Common.Filters;

public class InventoryFilter
{
    public List<Guid>? ProductIds { get; set; }
    public List<Guid>? LocationIds { get; set; }
    public Guid? HandlingUnitId { get; set; }
}
