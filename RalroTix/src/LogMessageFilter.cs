using System;

using UnityEngine;

/**
 * A log filter that matches on the contents of the message being logged.
 */
[AddComponentMenu("Logging/Filters/LogMessageFilter")]
public class LogMessageFilter : BaseLogFilter
{
    /**
     * Defines how messages are matched by this filter.
     */
    public enum MatchMode
    {
        MATCH_STRINGS_CONTAINING_FRAGMENT,
        MATCH_STRINGS_NOT_CONTAINING_FRAGMENT,
    }

    public MatchMode matchMode;
    /// <summary>
    /// An empty fragment is found in every string, so CONTAINING passes every message and
    /// NOT_CONTAINING rejects every one.
    /// </summary>
    public string fragmentToMatch = string.Empty;

    /// <summary>
    /// Case-insensitive search in the current culture, over fmt and the ToString of each non-null
    /// arg.
    /// </summary>
    public override bool matches(RalroTix.Logging.LogLevel logLevel, string logCategory, string fmt, params object[] args)
    {
        bool found = false;

        // Look in the additional args to see if they contain the fragment we're searching for.
        if (args != null)
        {
            foreach (object arg in args)
            {
                if (arg != null)
                    found = found || arg.ToString().IndexOf(fragmentToMatch, System.StringComparison.CurrentCultureIgnoreCase) != -1;
            }
        }

        // Look in the actual message we're logging to see if it contains the fragment we're searching for.
        found = found || fmt.IndexOf(fragmentToMatch, System.StringComparison.CurrentCultureIgnoreCase) != -1;

        bool expectFragment = matchMode == MatchMode.MATCH_STRINGS_CONTAINING_FRAGMENT;

        // Same as found == expectFragment.
        return (found && expectFragment) || (!found && !expectFragment);
    }
}
