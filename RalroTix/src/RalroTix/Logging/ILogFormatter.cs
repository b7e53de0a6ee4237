/*
 * Turns a log call's level, category, format and arguments into one string.
 */
namespace RalroTix.Logging
{
	public interface ILogFormatter
	{
		string format(LogLevel level, string category, string format, object[] args);
	}
}
