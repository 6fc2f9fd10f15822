/*
 * An interface for handling units that declares no members.
 */
namespace Shared.Interfaces;

public interface IHandlingUnitService
{
}
