/*
 * Names the navigation a supplier load includes: its laying houses.
 */
using Shared.Common.Entities;

namespace Shared.Util;

public static class SupplierUtil
{
    public static readonly string[] Includes =
    [
        nameof(Supplier.SupplierLayingHouses)
    ];
}
