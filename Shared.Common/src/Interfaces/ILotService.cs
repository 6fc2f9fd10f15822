/*
 * An interface for lots that declares no members.
 */
namespace Shared.Interfaces;

public interface ILotService
{
}
