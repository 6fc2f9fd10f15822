/*
 * Criteria for listing document types, with a nullable IsActive flag.
 */
namespace Shared.Common.Filters;

public class DocumentTypeFilter
{
    public bool? IsActive { get; set; }
}
