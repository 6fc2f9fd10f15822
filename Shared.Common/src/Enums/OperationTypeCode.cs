/*
 * Lists the five operation kinds: receipt, delivery, internal, external and production.
 */
namespace Shared.Common.Enums;

public enum OperationTypeCode
{
    Receipt,
    Delivery,
    Internal,
    External,
    Production
}
