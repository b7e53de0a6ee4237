/*
 * Turns a stream of per-item (name, progress) reports into overall progress for a batch of
 * downloads. The constructor hooks onProgress onto the given event. The first report while
 * inactive reads the item count and fires started, and each report of exactly 0 moves to the next
 * item. A report of exactly 1 on the last item resets the counters and fires ended.
 */
#region

using System;
using RalroTix.Logging;

#endregion


namespace RalroTix.Resources
{
    public class DownloadProgression : IDisposable
    {
        public Event started;
        public Event ended;

        private Event<string, float> mProgressEvent;
        private Func<int> mGetTotalCount;

        private float mCurrentProgress;
        private int mTotalCount = -1;
        private int mCurrentCount = -1;

        //track it

        public DownloadProgression(ref Event<string, float> progressEvent, Func<int> getTotalCount)
        {
            // The event is passed by ref so the handler is added to the caller's field itself;
            // mProgressEvent holds the same Event, so Dispose removes the handler from it.
            progressEvent += onProgress;

            mProgressEvent = progressEvent;
            mGetTotalCount = getTotalCount;
        }

        //use it

        public void Dispose()
        {
            mProgressEvent -= onProgress;
            mGetTotalCount = null;

            started = null;
            ended = null;

            mTotalCount = -1;
            mCurrentCount = -1;
            mCurrentProgress = 0;
        }

        public float totalProgress
        {
            // With 4 items, index 1 and current progress 0.5, this gives (1 + 0.5) / 4 = 0.375.
            get { return (mCurrentCount + mCurrentProgress) / mTotalCount; }
        }

        public void resetProgress()
        {
            // Leaves the total as it is, so with a positive total the tracker counts as active at
            // once.
            mCurrentCount = 0;
        }

        private void onProgress(string name, float progress)
        {
            // Dispose nulls mGetTotalCount, so reports arriving after disposal are ignored.
            if (mGetTotalCount == null)
            {
                return;
            }
            save(progress);

            // start leaves the index at -1, so this first report must itself be 0 for the index to
            // reach 0. Otherwise the tracker stays inactive, and the next report starts again and
            // fires started again.
            if (isStart())
            {
                start();
                started.fire();
            }

            if (isNext())
                next();

            if (isEnd())
            {
                end();
                ended.fire();
            }
        }

        //support

        private void save(float progress)
        {
            mCurrentProgress = progress;
        }

        private bool isStart()
        {
            return !isActive();
        }
        public bool isActive()
        {
            return mTotalCount > 0 && mCurrentCount >= 0;
        }
        private void start()
        {
            mTotalCount = mGetTotalCount();
            mCurrentCount = -1;
        }

        private bool isNext()
        {
            return mCurrentProgress == 0;
        }

        private void next()
        {
            mCurrentCount++;
        }

        private bool isEnd()
        {
            // Exact float comparisons: ending needs the last index (total minus 1) and a progress
            // of exactly 1, for example index 2 of 3 at 1.0.
            return mCurrentCount + 1 == mTotalCount && mCurrentProgress == 1;
        }

        private void end()
        {
            mTotalCount = -1;
            mCurrentCount = -1;
        }
    }
}
