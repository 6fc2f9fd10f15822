using Shared.Common.Entities;

namespace Shared.Common.ValueObjects;

/// <summary>
/// A unit a product can be counted in, with how many of the product's own unit it holds.
/// </summary>
public sealed record UomOption(UOM Uom, decimal Factor)
{
    public static List<UomOption> ForProduct(Product? product)
    {
        List<UomOption> options = new();
        if (product?.UOM != null)
        {
            options.Add(new UomOption(product.UOM, decimal.One));
        }
        options.AddRange((product?.ProductUoms ?? new()).Select(x => new UomOption(x.UOM, x.Factor)));
        return options;
    }
}
