/*
 * A handling unit type known by Code; PalletCode holds the code string that marks pallets.
 */
namespace Shared.Common.Entities;

public class HandlingUnitType : BaseEntity
{
    public const string PalletCode = "pallet";

    public string Code { get; set; } = "";
}
