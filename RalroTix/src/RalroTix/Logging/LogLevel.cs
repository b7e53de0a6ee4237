/*
 * Log severities from FATAL at zero up to TRACE at five.
 */
namespace RalroTix.Logging
{
	public enum LogLevel
	{
		FATAL,
		ERROR,
		WARN,
		INFO,
		DEBUG,
		TRACE
	}
}
