using Reporting.Interfaces;
using Shared.Common.Dtos;

namespace Server.Services;

/// <summary>
/// Report files kept in a folder, one subfolder per report type id ("palletlabels",
/// "packaginglabels", "documents"). A report's id is its file name, its name the file name
/// without the extension.
/// </summary>
public class FolderReportFileService : IReportFileService
{
    private readonly string _folder;

    public FolderReportFileService(string folder)
    {
        _folder = folder;
    }

    public Task<List<ReportFile>> GetByTypeIdAsync(string typeId)
    {
        string typeFolder = Path.Combine(_folder, typeId);
        List<ReportFile> reportFiles = Directory.Exists(typeFolder)
            ? Directory.GetFiles(typeFolder)
                .Order()
                .Select(x => new ReportFile { Id = Path.GetFileName(x), Name = Path.GetFileNameWithoutExtension(x) })
                .ToList()
            : new();
        return Task.FromResult(reportFiles);
    }
}
