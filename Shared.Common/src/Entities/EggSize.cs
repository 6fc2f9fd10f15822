/*
 * An egg size known by its Code, which starts as an empty string.
 */
namespace Shared.Common.Entities;

public class EggSize : BaseEntity
{
    public string Code { get; set; } = "";
}
