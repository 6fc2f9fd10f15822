/*
 * An interface for sequence counters that declares no members.
 */
namespace Shared.Interfaces;

public interface ISequenceCounterService
{
}
