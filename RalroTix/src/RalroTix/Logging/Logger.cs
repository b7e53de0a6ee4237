using System.Collections.Generic;

using UnityEngine;

namespace RalroTix.Logging
{
    /// <summary>
    /// A log output on a game object. While enabled it receives every message of Log; a message
    /// passes only if every filter registered with it matches (OrLogFilter combines filters the
    /// other way). A passing message is formatted once and handed to each writer, and to the
    /// engine console unless writeToConsole is off.
    /// </summary>
    [AddComponentMenu("Logging/Logger")]
    public class Logger : MonoBehaviour
    {
        public bool writeToConsole = true;

        /// <summary>
        /// Builds the text of a message; null uses "LEVEL CATEGORY: message".
        /// </summary>
        public ILogFormatter formatter;

        private readonly List<ILogFilter> mFilters = new List<ILogFilter>();
        private readonly List<ILogWriter> mWriters = new List<ILogWriter>();

        public void OnEnable() {
            Log.addLogger(this);
        }

        public void OnDisable() {
            Log.removeLogger(this);
        }

        public void OnDestroy() {
            Log.removeLogger(this);
        }

        public void addFilter(ILogFilter filter) {
            lock (mFilters) {
                if (!mFilters.Contains(filter)) {
                    mFilters.Add(filter);
                }
            }
        }

        public void removeFilter(ILogFilter filter) {
            lock (mFilters) {
                mFilters.Remove(filter);
            }
        }

        public void addWriter(ILogWriter writer) {
            lock (mWriters) {
                if (!mWriters.Contains(writer)) {
                    mWriters.Add(writer);
                }
            }
        }

        public void removeWriter(ILogWriter writer) {
            lock (mWriters) {
                mWriters.Remove(writer);
            }
        }

        public void log(LogLevel level, string category, string fmt, params object[] args) {
            if (!matches(level, category, fmt, args)) {
                return;
            }
            var f = formatter;
            write(level, f != null ? f.format(level, category, fmt, args) : formatDefault(level, category, fmt, args));
        }

        internal void write(LogLevel level, string message) {
            ILogWriter[] writers;
            lock (mWriters) {
                writers = mWriters.ToArray();
            }
            for (int i = 0; i < writers.Length; ++i) {
                writers[i].write(level, message);
            }
            if (writeToConsole) {
                Log.writeToConsole(level, message);
            }
        }

        private bool matches(LogLevel level, string category, string fmt, object[] args) {
            ILogFilter[] filters;
            lock (mFilters) {
                filters = mFilters.ToArray();
            }
            for (int i = 0; i < filters.Length; ++i) {
                if (!filters[i].matches(level, category, fmt, args)) {
                    return false;
                }
            }
            return true;
        }

        internal static string formatDefault(LogLevel level, string category, string fmt, object[] args) {
            return string.Format("{0} {1}: {2}", level, category, Log.format(fmt, args));
        }
    }
}
