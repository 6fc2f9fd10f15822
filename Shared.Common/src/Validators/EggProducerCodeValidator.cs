using System.Text.RegularExpressions;

namespace Shared.Common.Validators;

/// <summary>
/// The EU producer code of laying hens: the production system digit (0 to 3), the two-letter
/// country code and the establishment number, as in "1PT1234567".
/// </summary>
public partial class EggProducerCodeValidator
{
    [GeneratedRegex("^[0-3][A-Z]{2}[A-Z0-9]{1,12}$")]
    private static partial Regex EggProducerCodeRegex();

    public bool Validate(string? eggProducerCode)
    {
        return eggProducerCode != null && EggProducerCodeRegex().IsMatch(eggProducerCode);
    }
}
