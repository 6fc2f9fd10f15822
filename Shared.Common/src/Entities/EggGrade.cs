/*
 * An egg grade known by its Code, with AId as one fixed id.
 */
namespace Shared.Common.Entities;

public class EggGrade : BaseEntity
{
    public static readonly Guid AId = new("00000000-0000-0000-0003-000000000001");

    public string Code { get; set; } = "";
}
