/*
 * A stock tracking type known by its Code, referenced from Product.
 */
namespace Shared.Common.Entities;

public class StockTrackingType : BaseEntity
{
    public string Code { get; set; } = "";
}
