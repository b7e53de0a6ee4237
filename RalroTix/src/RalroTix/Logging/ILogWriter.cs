/*
 * Outputs an already formatted message at a given log level.
 */
namespace RalroTix.Logging
{
	public interface ILogWriter
	{
		void write(LogLevel level, string message);
	}
}
