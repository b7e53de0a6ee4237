/*
 * Camera component keeping a ring buffer of recent frame deltas, recorded after each render. It
 * periodically computes the average and maximum in milliseconds and picks a colour by load. The
 * update interval can change at runtime and is rescheduled when it does.
 */
using RalroTix;
using RalroTix.Render;
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class FrameTime : MonoBehaviour {
    private int mCurrentFrameTimeEntry = 0;
    public float[] frameTimeHistory = new float[5];
    public float numSecondsBetweenUpdates = 1.0f;

    private float mNumSecondsBetweenUpdates = -1.0f;

    public void Start() {
        updateDisplayFrameTimeTick();
    }

    private void updateDisplayFrameTimeTick() {
        // The field starts at -1, so the first call always schedules; later calls reschedule only
        // when the inspector value differs.
        if (mNumSecondsBetweenUpdates != numSecondsBetweenUpdates) {
            CancelInvoke();
            mNumSecondsBetweenUpdates = numSecondsBetweenUpdates;
            InvokeRepeating("displayFrameTime", mNumSecondsBetweenUpdates, mNumSecondsBetweenUpdates);
        }
    }

    public void OnPostRender() {
        if (frameTimeHistory.Length > 0) {
            // Wraps the write index: with 5 slots, index 5 becomes 0 and overwrites the oldest
            // entry.
            mCurrentFrameTimeEntry %= frameTimeHistory.Length;
            frameTimeHistory[mCurrentFrameTimeEntry] = Time.deltaTime;
            ++mCurrentFrameTimeEntry;
        }
        updateDisplayFrameTimeTick();
    }

    private void displayFrameTime() {
        // Slots not yet written stay 0 and pull the average down until the buffer has filled once.
        float averageFrameTimeMiliseconds = 1000 * frameTimeHistory.average();
        float maxFrameTimeMiliseconds = 1000 * frameTimeHistory.max();
        displayOnOSD(averageFrameTimeMiliseconds, maxFrameTimeMiliseconds, colorStringFromFrameTime(averageFrameTimeMiliseconds));
    }

    private static string colorStringFromFrameTime(float frameTimeMiliseconds) {
        // 34 ms is about 29 frames per second and 17 ms about 59; red above 34, yellow above 17,
        // green otherwise.
        if (frameTimeMiliseconds > 34) {
            return "FF0000";
        }
        if (frameTimeMiliseconds > 17) {
            return "FFFF00";
        }
        return "00FF00";
    }

    private static void displayOnOSD(float averageFrameTimeMiliseconds, float maxFrameTimeMiliseconds, string stringFromFrameTime) {
        int numPoolEntriesLeft = 0;
        if (Render.renderTexturePool != null) {
            numPoolEntriesLeft = Render.renderTexturePool.getNumFreeEntries();
        }
    }
}
