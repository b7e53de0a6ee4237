/*
 * Static, process-wide store of IslandVO objects keyed by string, holding data that can be written
 * back or listed by key.
 */
namespace com.alvoria.anno.serverstate
{
    using com.alvoria.anno;
    using com.alvoria.anno.island;
    using flash;

    public class IslandCache : Object
    {
        private static Object mIslandCache = new Object() { };

        /// <summary>
        /// Passing null for a key that already holds data returns the cached value and leaves it
        /// untouched. Any other call stores _islandVO under the key and returns it.
        /// </summary>
        public static IslandVO saveCachedZoneData(string _key, IslandVO _islandVO)
        {
            if (_islandVO == null && mIslandCache[_key] != null)
            {
                return mIslandCache[_key] as IslandVO;
            }

            mIslandCache[_key] = _islandVO;
            return _islandVO;
        }

        /// <summary>
        /// Returns only the keys, in the for-in order of the backing object. The cached values are
        /// not included.
        /// </summary>
        public static Vector<string> getCachedZoneData()
        {
            Vector<string> keys = null;
            string key = null;
            keys = new Vector<string>() { };
            KeysEnumerator<string> keyEnumerator = GetForInEnumerator(mIslandCache);
            while (GetValueFromEnumerator(ref keyEnumerator, ref key))
            {
                keys.push(key);
            }
            return keys;
        }
    }
}
