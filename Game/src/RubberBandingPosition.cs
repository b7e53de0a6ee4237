using System;
using UnityEngine;

/** This class determines the rubber banding (i.e., bounce-back at camera bounds) for the camera by determining
 * how much the current point below the touch position extends beyond the camera bounds.
 *
 * Rubber banding has a persistent on/off state for multiple updates controlled by the method enableRubberBanding and
 * disableRubberBanding and a return value that can vary for each call to the CalculateRubberBanding method.
 */
[Serializable]
public class RubberBandingPosition {
    public float initialRelativeRubberBandingRange = 0.1f;
    public float relativeRubberBandingPerUpdate = 0.5f;

    /// <summary>
    /// -1 means enabled: the sign turns the overflow into a movement back toward the bounds, and 0
    /// cancels that movement while the overflow is still tracked.
    /// </summary>
    private float mRubberBandingOnOffFactor = -1f;
    private Vector2 mRubberBandMin;
    private Vector2 mRubberBandMax;

    private Vector2 mOverflow;

    /** Enable rubber banding for subsequent updates until the next call to {@link #disableRubberBanding}. */
    public void enableRubberBanding() {
        mRubberBandingOnOffFactor = -1f;
    }

    /** Disable rubber banding for subsequent updates until the next call to {@link #enableRubberBanding}. */
    public void disableRubberBanding() {
        mRubberBandingOnOffFactor = 0f;
    }

    /** A vector that indicates how much the current point extended beyond the camera bounds. This is independent of
     * rubber banding being enabled or disabled so that the game knows how the camera was moved to the visible area.
     *
     * @return The amount by which the camera is outside of the camera bounds.
     */
    public Vector2 overflow { get { return mOverflow; } }

    /** Calculate the amount by which the game state camera position should move to cancel out rubber banding.
     *
     * If the currently active rubber banding state is active (which is not the case during dragging), this method
     * determines how much the current point below the touch (displaced by the relative rubber banding factor) extends
     * beyond the camera bounds.
     *
     * @param position The position that will be visible (i.e., unrubber banded) after running the update step.
     *
     * @return The amount by which the camera position needs to be moved for the position to once again be visible
     * given the current rubber banding state.
     */
    public Vector2 calculateRubberBanding(Vector2 position) {
        /* Ensure the camera moving back is capped in a valid range to prevent erratic behaviour. */
        relativeRubberBandingPerUpdate = Mathf.Clamp01( relativeRubberBandingPerUpdate );

        // Each axis is positive past the max edge, negative past the min edge, and zero inside the
        // range, so the sum holds the signed distance outside.
        Vector2 belowMax = Vector2.Max( position - mRubberBandMax, Vector2.zero );
        Vector2 aboveMin = Vector2.Min( position - mRubberBandMin, Vector2.zero );
        mOverflow = belowMax + aboveMin;

        // With the default 0.5, each update closes half of the remaining overflow. For example, an
        // overflow of 40 moves the camera back by 20, then by 10, and so on.
        return mOverflow * relativeRubberBandingPerUpdate * mRubberBandingOnOffFactor;
    }

    /** This function determines a smaller camera bound for rubber banding, camera is moved smoothly towards it.
     *
     * @param min The absolute camera minimum for the camera.
     * @param max The absolute camera maximum for the camera.
     */
    public void setRubberBandingRange( Vector2 min, Vector2 max ) {
        // Clamping keeps each inset within the full range.
        initialRelativeRubberBandingRange = Mathf.Clamp01( initialRelativeRubberBandingRange );
        Vector2 range = max - min;
        Vector2 delta = range * initialRelativeRubberBandingRange;
        // The band is inset from both ends by a fraction of the range. For example, min 0, max
        // 1000 and 0.1 give a band of 100..900.
        mRubberBandMin = min + delta;
        mRubberBandMax = max - delta;
    }
}
