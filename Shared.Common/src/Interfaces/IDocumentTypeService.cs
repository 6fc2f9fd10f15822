/*
 * Lists the document types that match a DocumentTypeFilter.
 */
using Shared.Common.Entities;
using Shared.Common.Filters;

namespace Shared.Interfaces;

public interface IDocumentTypeService
{
    Task<List<DocumentType>> GetAllAsync(DocumentTypeFilter filter);
}
