/*
 * Checks a lot against its own requirement properties. Each of four attributes is paired with its
 * requirement and whether it is empty. The first one that is required and empty decides the
 * result, with a Portuguese reason.
 */
using Shared.Common.Entities;
using Shared.Common.Enums;

namespace Shared.Common.Validators;

public record LotValidationResult(bool IsValid, string? Reason);

/// <summary>
/// Refuses a lot that leaves empty an attribute its lot type requires.
/// </summary>
public class LotValidator
{
    public LotValidationResult ValidateAttributes(Lot lot)
    {
        (PropertyRequirement Requirement, bool IsEmpty, string Name)[] attributes =
        [
            (lot.EggProducerCodeRequirement, string.IsNullOrWhiteSpace(lot.EggProducerCode), "Código de Produtor"),
            (lot.LayDateRequirement, lot.LayDate == null, "Data de Postura"),
            (lot.BestBeforeDateRequirement, lot.BestBeforeDate == null, "Data de Validade"),
            (lot.ProductionDateRequirement, lot.ProductionDate == null, "Data de Expiração")
        ];

        // Attributes are checked in array order, so when several are missing only the first is
        // reported, and the producer code comes before the dates.
        foreach (var attribute in attributes)
        {
            if (attribute.Requirement == PropertyRequirement.Required && attribute.IsEmpty)
            {
                return new LotValidationResult(false, $"{attribute.Name} obrigatório");
            }
        }

        // Optional, or any requirement other than Required, never fails, even when the value is
        // empty.
        return new LotValidationResult(true, null);
    }
}
