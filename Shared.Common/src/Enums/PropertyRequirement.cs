/*
 * How strongly a lot type asks for a lot attribute: ignored, optional or required.
 */
namespace Shared.Common.Enums;

public enum PropertyRequirement
{
    Ignore,
    Optional,
    Required
}
