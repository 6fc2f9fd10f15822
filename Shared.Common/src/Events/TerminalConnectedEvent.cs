/*
 * An event that carries the Terminal that connected.
 */
using Shared.Common.Entities;

namespace Shared.Events;

public record TerminalConnectedEvent(Terminal Terminal);
