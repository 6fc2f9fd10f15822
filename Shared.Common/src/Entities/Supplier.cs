/*
 * A supplier, known by its name, with the laying houses that belong to it.
 */
namespace Shared.Common.Entities;

public class Supplier : BaseEntity
{
    public string Name { get; set; } = "";
    public List<SupplierLayingHouse> SupplierLayingHouses { get; set; } = new();
}
