using System;
using System.Collections.Generic;

/// <summary>
/// Counts a shown number from the value last shown by the same owner to its new value, through
/// the shared NumberProgressAnimator. The first number an owner shows is not animated.
/// </summary>
public static class NumberChangeAnimator
{
    private static readonly Dictionary<object, double> sLastValues = new Dictionary<object, double>();

    /// <summary>
    /// onUpdate gets each intermediate value and the end value last; onFinish may be null. Without
    /// an owner there is nothing to count from, so the end value is applied at once.
    /// </summary>
    public static void startAnimation(double number, Action<double> onUpdate, Action onFinish, object owner)
    {
        double start = number;
        if (owner != null)
        {
            double last;
            if (sLastValues.TryGetValue(owner, out last))
            {
                start = last;
            }
            sLastValues[owner] = number;
        }
        NumberProgressAnimator.startAnimation(start, number, onUpdate, onFinish, owner);
    }

    /// <summary>
    /// Stops the owner's running animation and forgets its number, so its next number is shown
    /// without counting.
    /// </summary>
    public static void cancelAnimation(object owner)
    {
        if (owner == null)
        {
            return;
        }
        sLastValues.Remove(owner);
        NumberProgressAnimator.cancelAnimation(owner);
    }
}
