/*
 * An event that carries the Terminal that disconnected.
 */
using Shared.Common.Entities;

namespace Shared.Events;

public record TerminalDisconnectedEvent(Terminal Terminal);
