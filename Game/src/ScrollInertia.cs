using System;
using UnityEngine;

[Serializable]
public class ScrollInertia {
    public const float REFERENCE_SCREEN_WIDTH = 2048.0f; 

    // Within a Reference screen this value should decrease the Scroll Speed. As it scales dynamic with the resolution, it is possible this factor may be replaced by a static value.
    public float friction = 10.0f;

    private Vector2 mDelta;

    private float mFriction = 10.0f;
    private bool isInertiaEnabled;

    public void setDelta( Vector2 delta ) {
        mDelta = delta;
    }

    public void enableInertia() {
         isInertiaEnabled = true;
    }

    public void disableInertia() {
        isInertiaEnabled = false;
    }

    /** Calculate scroll inertia for this frame and return the amount by which to move the game state camera.
     * Rather than returning absolute coordinates, the method returns the movement caused by scroll inertia.
     *
     * @return The amount of inertia scrolling in X and Y axis.
     */
    public Vector2 calculateScrollInertia() {
        //Scale friction to scene size //
        mFriction = Screen.width / REFERENCE_SCREEN_WIDTH * friction;

        // Inertia stops outright once the remaining speed is no more than one frame of friction,
        // so subtracting friction can never flip the direction. With the default friction of 10 on
        // a 1024-pixel-wide screen, mFriction is 5.
        if ( !isInertiaEnabled || mDelta.sqrMagnitude <= mFriction * mFriction ) {
            mDelta = Vector2.zero;
        } else {
            // Friction removes a fixed length per frame along the current direction, so the speed
            // falls linearly rather than exponentially.
            mDelta -= mDelta.normalized * mFriction;
        }

        return mDelta;
    }
}
