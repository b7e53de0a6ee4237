using System;

namespace com.alvoria.anno.nlib
{
    public static class FilenameUtil
    {
        /// <summary>
        /// The address of a static file below the first static-files address (which CustomXML
        /// swaps for the next one when a load fails), with backslashes turned into forward
        /// slashes: "gfx\a.xml" gives "http://host/static/gfx/a.xml".
        /// </summary>
        public static string findHashMapping(string url)
        {
            flash.Array urls = com.alvoria.anno.preloader.CustomPreloader.STATIC_FILES_URL_LIST;
            string path = url.Replace('\\', '/');
            return urls == null || urls.length == 0 ? path : urls[0] + "/" + path;
        }
    }
}
