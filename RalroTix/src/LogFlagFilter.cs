/*
 * Filter component that lets each log level through according to its own boolean flag, so levels
 * can be switched on or off individually rather than by threshold.
 */
using UnityEngine;

using RalroTix;
using RalroTix.Logging;

[AddComponentMenu("Logging/Filters/LogFlagFilter")]
public class LogFlagFilter : BaseLogFilter
{
    /// <summary>
    /// By default trace and debug are blocked while info, warn, error and fatal pass.
    /// </summary>
    public bool trace  = false;
    public bool debug  = false;
    public bool info   = true;
    public bool warn   = true;
    public bool error  = true;
    public bool fatal  = true;

    public override bool matches(LogLevel level, string category, string fmt, params object[] args)
    {
        switch (level)
        {
            case LogLevel.TRACE: return trace;
            case LogLevel.DEBUG: return debug;
            case LogLevel.INFO:  return info;
            case LogLevel.WARN:  return warn;
            case LogLevel.ERROR: return error;
            case LogLevel.FATAL: return fatal;
            // Any level outside the six listed cases is rejected.
            default:             return  false;
        }
    }

    /// <summary>
    /// Lists the six flags in the same order as the fields.
    /// </summary>
    public override string ToString()
    { return string.Format("LogFlagFilter(trace:{0} debug:{1} info:{2} warn:{3} error:{4} fatal:{5})", E.toString(trace), E.toString(debug), E.toString(info), E.toString(warn), E.toString(error), E.toString(fatal)); }
}
