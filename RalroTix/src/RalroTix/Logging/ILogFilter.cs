/*
 * Predicate over a log call's level, category, format and arguments.
 */
namespace RalroTix.Logging
{
	public interface ILogFilter
	{
		bool matches(LogLevel level, string category, string fmt, params object[] args);
	}
}
