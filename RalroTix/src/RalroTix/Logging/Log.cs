using System;
using System.Collections.Generic;

namespace RalroTix.Logging
{
    /// <summary>
    /// The one entry point for log messages. Each message goes to every enabled Logger, which
    /// filters, formats and writes it. While no Logger is enabled, messages of level WARN and
    /// more severe go to the engine console, so that problems are not lost.
    /// Messages are format strings with arguments; a format that does not fit its arguments is
    /// written as it is, followed by the arguments.
    /// </summary>
    public static class Log
    {
        public const string SERVER = "SERVER";
        public const string GAME = "GAME";
        public const string FLASH = "FLASH";

        private static readonly List<Logger> sLoggers = new List<Logger>();

        internal static void addLogger(Logger logger) {
            lock (sLoggers) {
                if (!sLoggers.Contains(logger)) {
                    sLoggers.Add(logger);
                }
            }
        }

        internal static void removeLogger(Logger logger) {
            lock (sLoggers) {
                sLoggers.Remove(logger);
            }
        }

        public static void xlog(LogLevel level, string category, string fmt, params object[] args) {
            Logger[] loggers;
            lock (sLoggers) {
                loggers = sLoggers.ToArray();
            }
            if (loggers.Length == 0) {
                if (level <= LogLevel.WARN) {
                    writeToConsole(level, Logger.formatDefault(level, category, fmt, args));
                }
                return;
            }
            for (int i = 0; i < loggers.Length; ++i) {
                loggers[i].log(level, category, fmt, args);
            }
        }

        public static void xfatal(string category, string fmt, params object[] args) {
            xlog(LogLevel.FATAL, category, fmt, args);
        }

        public static void xerror(string category, string fmt, params object[] args) {
            xlog(LogLevel.ERROR, category, fmt, args);
        }

        public static void xwarn(string category, string fmt, params object[] args) {
            xlog(LogLevel.WARN, category, fmt, args);
        }

        public static void xinfo(string category, string fmt, params object[] args) {
            xlog(LogLevel.INFO, category, fmt, args);
        }

        public static void xdebug(string category, string fmt, params object[] args) {
            xlog(LogLevel.DEBUG, category, fmt, args);
        }

        public static void xtrace(string category, string fmt, params object[] args) {
            xlog(LogLevel.TRACE, category, fmt, args);
        }

        /// <summary>
        /// Writes a finished message to the console and to the writers of every Logger, past all
        /// filters.
        /// </summary>
        public static void LogAll(string message) {
            writeToConsole(LogLevel.ERROR, message);
            Logger[] loggers;
            lock (sLoggers) {
                loggers = sLoggers.ToArray();
            }
            for (int i = 0; i < loggers.Length; ++i) {
                loggers[i].write(LogLevel.ERROR, message);
            }
        }

        /// <summary>
        /// string.Format, except that a format that does not fit its arguments gives the format
        /// followed by the arguments instead of throwing.
        /// </summary>
        public static string format(string fmt, object[] args) {
            if (fmt == null) {
                fmt = string.Empty;
            }
            if (args == null || args.Length == 0) {
                return fmt;
            }
            try {
                return string.Format(E.INVARIANT_CULTURE, fmt, args);
            } catch (FormatException) {
                return fmt + " " + E.toStringWithoutBrackets(args);
            }
        }

        internal static void writeToConsole(LogLevel level, string message) {
            switch (level) {
            case LogLevel.FATAL:
            case LogLevel.ERROR:
                UnityEngine.Debug.LogError(message);
                break;
            case LogLevel.WARN:
                UnityEngine.Debug.LogWarning(message);
                break;
            default:
                UnityEngine.Debug.Log(message);
                break;
            }
        }
    }
}
