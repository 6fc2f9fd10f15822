using Shared.Common.Enums;

namespace Shared.Common.ValueObjects;

/// <summary>
/// What a document does to stock. A record, so a value read back from storage equals the static
/// instance with the same code.
/// </summary>
public sealed record OperationType(OperationTypeCode Code)
{
    public static readonly OperationType Incoming = new(OperationTypeCode.Receipt);
    public static readonly OperationType Outgoing = new(OperationTypeCode.Delivery);
    public static readonly OperationType Internal = new(OperationTypeCode.Internal);
    public static readonly OperationType External = new(OperationTypeCode.External);
    public static readonly OperationType Production = new(OperationTypeCode.Production);
}
