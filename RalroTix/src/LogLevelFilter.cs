/*
 * Filter that passes a log when its level compares at or below the configured threshold.
 */
using UnityEngine;

using RalroTix.Logging;

[AddComponentMenu("Logging/Filters/LogLevelFilter")]
public class LogLevelFilter : BaseLogFilter
{
    public RalroTix.Logging.LogLevel level = RalroTix.Logging.LogLevel.INFO;

    /// <summary>
    /// A log at exactly the configured level passes.
    /// </summary>
    public override bool matches(RalroTix.Logging.LogLevel logLevel, string category, string fmt, params object[] args)
    { return logLevel <= level; }

    public override string ToString()
    { return string.Format("LogLevelFilter({0})", level.toString()); }
}
