using UnityEngine;

using RalroTix.Logging;

/**
 * A log filter that only allows logs if any filter allows it.
 */
[AddComponentMenu("Logging/Filters/OrLogFilter")]
public class OrLogFilter : BaseLogFilter
{
    public BaseLogFilter[] filters;

    public override bool matches(LogLevel level, string category, string fmt, params object[] args)
    {
        // Null entries are skipped and the first match returns true; an empty array rejects every
        // message.
        foreach (BaseLogFilter filter in filters)
        {
            if (!object.ReferenceEquals(filter, null) &&
                 filter.matches(level, category, fmt, args))
                 return true;
        }

        return false;
    }
}
