namespace Shared.Common.Enums;

public enum BarcodeType
{
    Unknown,
    /// <summary>A bare GTIN (8, 12, 13 or 14 digits).</summary>
    Gtin,
    /// <summary>GS1-128 application identifiers.</summary>
    Gs1128
}
