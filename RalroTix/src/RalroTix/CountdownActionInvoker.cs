using System;

namespace RalroTix
{
    /// <summary>
    /// Runs an action once a number of steps have been counted down, e.g. when several animations
    /// that may finish in any order have all finished. reset starts the count again.
    /// </summary>
    public class CountdownActionInvoker
    {
        private readonly int mCount;
        private readonly Action mAction;
        private int mRemaining;

        public CountdownActionInvoker(int count, Action action) {
            mCount = count;
            mAction = action;
            mRemaining = count;
        }

        public void reset() {
            mRemaining = mCount;
        }

        /// <summary>
        /// Counts one step; the step that reaches zero runs the action. Steps after that do
        /// nothing until reset.
        /// </summary>
        public void decrement() {
            if (mRemaining <= 0) {
                return;
            }
            if (--mRemaining == 0) {
                E.call(mAction);
            }
        }
    }
}
