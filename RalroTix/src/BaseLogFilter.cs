/*
 * Base component for log filters that finds the Logger on its GameObject in Awake, adds itself
 * while enabled and removes itself when disabled or destroyed.
 */
using UnityEngine;

using RalroTix.Logging;

[RequireComponent(typeof(Logger))]
public abstract class BaseLogFilter : MonoBehaviour, ILogFilter
{
    private Logger mLogger;

    public void Awake()
    { mLogger = GetComponent<Logger>(); }

    public void OnEnable()
    {
        mLogger.addFilter(this);
    }

    public void OnDisable()
    {
        mLogger.removeFilter(this);
    }

    public void OnDestroy()
    {
        mLogger.removeFilter(this);
    }

    public abstract bool matches(LogLevel level, string category, string fmt, params object[] args);
}
