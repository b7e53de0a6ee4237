using System;

using UnityEngine;

/**
 * A log filter that only allows logs of the specific category.
 */
[AddComponentMenu("Logging/Filters/LogCategoryFilter")]
public class LogCategoryFilter : BaseLogFilter
{
    public string category = "CATEGORY";

    /// <summary>
    /// Ordinal, case-sensitive comparison; a null category matches only a null logCategory.
    /// </summary>
    public override bool matches(RalroTix.Logging.LogLevel logLevel, string logCategory, string fmt, params object[] args)
    { return string.Equals(category, logCategory); }
}
