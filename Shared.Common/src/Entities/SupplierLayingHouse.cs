/*
 * One laying house of a supplier, given by its egg producer code.
 */
namespace Shared.Common.Entities;

public class SupplierLayingHouse : BaseEntity
{
    public Guid? SupplierId { get; set; }
    public string EggProducerCode { get; set; } = "";
}
