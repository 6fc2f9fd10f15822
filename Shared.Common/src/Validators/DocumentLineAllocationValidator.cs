/*
 * Declares a class with no fields, properties or methods.
 */
namespace Shared.Common.Validators;

public class DocumentLineAllocationValidator
{
}
