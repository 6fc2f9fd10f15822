/*
 * A company, keyed by BaseEntity's Guid, with a name that starts out empty.
 */
namespace Shared.Common.Entities;

public class Company : BaseEntity
{
    public string Name { get; set; } = "";
}
