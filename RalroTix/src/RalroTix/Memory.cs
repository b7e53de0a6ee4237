using System;

using RalroTix.Logging;

namespace RalroTix
{
    /// <summary>
    /// Watches the memory the process uses and frees what the engine and the runtime can give
    /// back. Platform ticks the single instance; freeUp is called directly where a big
    /// allocation phase ends.
    /// </summary>
    public class Memory
    {
        /// <summary>
        /// While set, freeUp skips the collection (its callback still runs), so a phase of heavy
        /// allocations is not interrupted by collections.
        /// </summary>
        public static bool blockGarbageCollection;

        private uint mUsedBytes;
        private uint mPeakBytes;

        /// <summary>
        /// Samples the memory in use and keeps the highest value seen.
        /// </summary>
        public void update() {
            mUsedBytes = Platform.getUsedMemory();
            if (mUsedBytes > mPeakBytes) {
                mPeakBytes = mUsedBytes;
            }
        }

        /// <summary>
        /// The system reported low memory: free what can be freed, even while collections are
        /// blocked.
        /// </summary>
        public void memoryWarning() {
            Log.xwarn("MEMORY", "Memory.memoryWarning(used={0}, peak={1})", E.toString(mUsedBytes), E.toString(mPeakBytes));
            unloadAndCollect();
            update();
        }

        public static void freeUp() {
            freeUp(null);
        }

        /// <summary>
        /// Unloads engine assets nothing refers to and collects garbage, then calls onDone.
        /// </summary>
        public static void freeUp(Action onDone) {
            if (!blockGarbageCollection) {
                unloadAndCollect();
            }
            E.call(onDone);
        }

        private static void unloadAndCollect() {
            UnityEngine.Resources.UnloadUnusedAssets();
            E.collectGarbage();
        }
    }
}
