using Shared.Common.Enums;

namespace Shared.Client.Services;

public class BarcodeResult
{
    public BarcodeType BarcodeType { get; set; }
    /// <summary>The product whose GTIN was scanned, if any.</summary>
    public Guid? ProductId { get; set; }
    public Gs1Data? Gs1Data { get; set; }
}
