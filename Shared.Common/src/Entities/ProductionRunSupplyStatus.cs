/*
 * A status that a production run supply can have, known by its Code.
 */
namespace Shared.Common.Entities;

public class ProductionRunSupplyStatus : BaseEntity
{
    public string Code { get; set; } = "";
}
