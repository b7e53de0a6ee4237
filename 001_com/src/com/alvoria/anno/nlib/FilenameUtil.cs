using System;

namespace com.alvoria.anno.nlib
{
    public static class FilenameUtil
    {
        /// <summary>
        /// Only turns backslashes into forward slashes, e.g. "a\b.png" becomes "a/b.png".
        /// </summary>
        public static string findHashMapping(string url)
        {
            return url.Replace('\\', '/');
        }
    }
}
