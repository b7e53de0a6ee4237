/*
 * Delegate shape for a log call; params lets callers pass arguments inline.
 */
namespace RalroTix.Logging
{
	public delegate void LogAction(LogLevel level, string category, string format, params object[] args);
}
