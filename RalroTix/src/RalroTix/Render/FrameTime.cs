/*
 * Keeps a frame count as a float that can be set, reset or advanced by one per frame, and measures
 * how far a later count has moved through a span of frames, as a fraction from 0 to 1.
 */
namespace RalroTix.Render
{
    // Timing

    public struct FrameTime
    {
        float mFrameNumber;

        public FrameTime(float frameNumber)
        {
            mFrameNumber = frameNumber;
        }

        public FrameTime(FrameTime rhs)
        {
            mFrameNumber = rhs.mFrameNumber;
        }

        public void set(float frameNumber)
        {
            mFrameNumber = frameNumber;
        }

        public float get()
        {
            return mFrameNumber;
        }

        public void reset()
        {
            mFrameNumber = 0f;
        }

        public void advance()
        {
            mFrameNumber += 1f;
        }

        public float scale(ref FrameTime currentTime, float timeFrame)
        {
            var diff = currentTime.mFrameNumber - mFrameNumber;
            // Example: start 10, current 15, timeFrame 10 gives 0.5; a current count before the
            // start gives 0, and one past the span gives 1.
            var ratio = diff / timeFrame;
            return M.clamp(ratio, 0f, 1f);
        }
    }
}
