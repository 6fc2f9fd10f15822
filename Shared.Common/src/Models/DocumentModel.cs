using System.Collections.ObjectModel;
using Shared.Common.Entities;

namespace Shared.Common.Models;

/// <summary>
/// Edits one document in place. Lines added to the model's collection are added to the document.
/// </summary>
public class DocumentModel
{
    private readonly Document _document;

    public DocumentModel(Document document)
    {
        _document = document;
        DocumentLines = new(document.DocumentLines.Select(x => new DocumentLineModel(x)));
        DocumentLines.CollectionChanged += (_, _) =>
            _document.DocumentLines = DocumentLines.Select(x => x.GetEntity()).ToList();
    }

    public Guid? Id => _document.Id;

    public Series? Series => _document.Series;

    public decimal QuantityPlanned => _document.QuantityPlanned;

    public Location? OriginLocation => _document.OriginLocation;

    public ObservableCollection<DocumentLineModel> DocumentLines { get; }
}
