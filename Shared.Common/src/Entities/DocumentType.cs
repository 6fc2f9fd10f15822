/*
 * Describes a document type, active by default, with a flag for mobile terminals and an Incoming
 * operation type by default.
 */
using Shared.Common.ValueObjects;

namespace Shared.Common.Entities;

public class DocumentType : BaseEntity
{
    public string Description { get; set; } = "";
    public bool IsActive { get; set; } = true;
    public bool IsAvailableInMobileTerminal { get; set; }
    public OperationType OperationType { get; set; } = OperationType.Incoming;
}
