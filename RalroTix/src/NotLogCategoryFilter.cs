using System;

using UnityEngine;

/**
 * A log filter that only allows logs not of the specific category.
 */
[AddComponentMenu("Logging/Filters/NotLogCategoryFilter")]
public class NotLogCategoryFilter : BaseLogFilter
{
    public string category = "CATEGORY";

    /// <summary>
    /// Exact inverse of LogCategoryFilter: ordinal and case-sensitive, and a null category rejects
    /// only a null logCategory.
    /// </summary>
    public override bool matches(RalroTix.Logging.LogLevel logLevel, string logCategory, string fmt, params object[] args)
    { return !string.Equals(category, logCategory); }
}
