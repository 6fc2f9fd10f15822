/*
 * One report file as listed by FolderReportFileService: Id is the file name, and Name is that name
 * without its extension.
 */
namespace Shared.Common.Dtos;

public class ReportFile
{
    public string Id { get; set; } = "";
    public string Name { get; set; } = "";
}
