/*
 * Drives one Animation component; both methods pose the object at the first frame of its clip by
 * sampling time zero.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour
{
    public Animation animationTarget;
    public string triggerAnimationName;

    public void trigger()
    {
        // Stopping before sampling resets the pose, so a repeated trigger starts from frame zero.
        animationTarget.Stop();
        animationTarget.gameObject.SampleAnimation(animationTarget.clip, 0f);
        animationTarget.Play(triggerAnimationName, PlayMode.StopAll);
    }

    public void reset()
    {
        animationTarget.gameObject.SampleAnimation(animationTarget.clip, 0f);
        animationTarget.Stop();
    }
}
