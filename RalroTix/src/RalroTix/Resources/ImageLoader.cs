/*
 * Downloads an image from a URL in a coroutine and hands it back as a Texture2D. startDownload
 * only schedules downloadImage through E.startCoroutine and returns at once. The result arrives
 * later through finished or, on failure, through the optional errorCallback.
 */
#region

using System;
using System.Collections;
using RalroTix.Logging;
using UnityEngine;

#endregion

namespace RalroTix.Resources
{
    public class ImageLoader
    {
        //----------------------------------------------
        // CALL
        //----------------------------------------------

        public static void startDownload(string url, int imageSize, Action<Texture2D> finished, Action<string> errorCallback = null)
        {
            E.startCoroutine(downloadImage(url, imageSize, finished, errorCallback));
        }

        private static IEnumerator downloadImage(string download, int imageSize, Action<Texture2D> finished, Action<string> errorCallback)
        {
            // Yields one frame at a time until Unity's Caching reports ready, and only then starts
            // the request.
            while (!Caching.ready)
            {
                yield return null;
            }

            using (WWW www = new WWW(download))
            {
                yield return www;

                // On failure finished is never called. Without an errorCallback the error is only
                // logged.
                if (www.error != null)
                {
                    Log.xerror("RESOURCES", "ImageLoader.downloadImage({0}): {1}", download, www.error);
                    if (errorCallback != null)
                        errorCallback.call(www.error); 
                    yield break;
                }

                // imageSize sets only the starting size, because LoadImageIntoTexture resizes the
                // texture to the downloaded image. The texture has no mipmaps and clamp wrapping.
                Texture2D texture = new Texture2D(imageSize, imageSize, TextureFormat.ARGB32, false) { wrapMode = TextureWrapMode.Clamp };

                www.LoadImageIntoTexture(texture);

                // finished runs inside the using block, so the WWW is disposed only after the
                // callback returns; the texture is not disposed here and passes to the callee.
                finished.call(texture);
            }
        }
    }
}
