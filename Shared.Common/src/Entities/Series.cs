/*
 * A series known by its Code, which starts as an empty string.
 */
namespace Shared.Common.Entities;

public class Series : BaseEntity
{
    public string Code { get; set; } = "";
}
