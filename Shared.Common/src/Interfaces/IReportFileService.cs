using Shared.Common.Dtos;

namespace Reporting.Interfaces;

public interface IReportFileService
{
    /// <param name="typeId">"palletlabels", "packaginglabels" or "documents".</param>
    Task<List<ReportFile>> GetByTypeIdAsync(string typeId);
}
