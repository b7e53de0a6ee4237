using System;
using System.Collections;
using System.Collections.Generic;
using Facebook;
using Facebook.MiniJSON;
using RalroTix;
using RalroTix.Logging;
using UnityEngine;

namespace AOT.Account
{
    /// <summary>
    /// Container for data about Facebook friend.
    /// 
    /// This is intended to be a read-only object that contains information
    /// for display.  Data is initialized from FacebookResponse JSON.
    /// </summary>
    public class FacebookFriend
    {
        /// <summary>
        /// Placeholder picture URLs used only by the test factory methods below.
        /// </summary>
        private const string PIC_URL_64x64 = "https://pictures.example/test_friend_64x64.jpg";

        private const string PIC_URL_128x128 = "https://pictures.example/test_friend_128x128.jpg";

        /**
         * The id for the user on Facebook.
         */
        public readonly string id;

        /**
         * The name of the user on Facebook.
         */
        public readonly string name;

        /**
         * The picture URL of the user from Facebook.
         */
        public readonly string pictureUrl;

        /**
         * The picture's width from Facebook.
         */
        public readonly int pictureWidth;

        /**
         * The picture's height from Facebook.
         */
        public readonly int pictureHeight;

        /**
         * TRUE if the picture is Facebook's silhouette.
         */
        public readonly bool isSilhouettePicture;

        /**
         * Texture2D or null
         */
        public Texture2D picture;

        /// <summary>
        /// Create a friend for testing.
        /// </summary>
        /// <param name="id">facebook id</param>
        /// <param name="name">facebook name</param>
        /// <param name="picDim">picture dimension, 64 or 128</param>
        /// <param name="url">picture URL</param>
        private FacebookFriend( string id, string name, int picDim, string url )
        {
            this.id = id;
            this.name = name;
            this.pictureWidth = picDim;
            this.pictureHeight = picDim;
            this.pictureUrl = url;
            this.isSilhouettePicture = false;
        }

        public static FacebookFriend makeTestFriend64x64(string id, string name)
        {
            return new FacebookFriend( id, name, 64, PIC_URL_64x64 );
        }

        public static FacebookFriend makeTestFriend128x128(string id, string name)
        {
            return new FacebookFriend( id, name, 128, PIC_URL_128x128 );
        }

        /**
         * Private constructor
         * 
         * Initializes all properties from an object
         * in the form of a dictionary.
         */
        private FacebookFriend ( object obj )
        {
            Dictionary<string, object> dict= (Dictionary<string, object>)obj;
            Dictionary<string, object> picDict = (Dictionary<string, object>)dict["picture"];
            Dictionary<string, object> dataDict = (Dictionary<string, object>)picDict["data"];

            id  = getString( dict, "id" );
            name = getString( dict, "name" );
            pictureUrl = getString( dataDict, "url" );
            pictureWidth = getInt( dataDict, "width" );
            pictureHeight = getInt( dataDict, "height" );
            isSilhouettePicture = getBool( dataDict, "is_silhouette" );
        }

        /**
         * Query Facebook for list of friends.
         * 
         * @param url Relative path of Graph API request.
         * 
         * @param onDone If successful callback gets <code>List<FacebookFriend></code>, otherwise error information.
         */
        public static void queryFriends(string url, Action<List<FacebookFriend>, object> onDone)
        {
            // Every outcome reports through onDone exactly once, with either a list or error info,
            // never both.
            logQueryFriends(LogLevel.DEBUG, url);

            FB.API(url, HttpMethod.GET,
                delegate ( FBResult r )
                {
                    try
                    {
                        // An error text takes priority over any body text.
                        if( E.hasChars( r.Error ) == true )
                        {
                            logQueryFriends(LogLevel.ERROR, r.Error);
                            E.call( onDone, null, r.Error );
                        }
                        else
                        {
                            // A null result means the JSON could not be parsed or had no "friends"
                            // key. The raw text is then passed on as the error.
                            List<FacebookFriend> results = deserializeJson( r.Text );
                            if( results != null )
                            {
                                E.call( onDone, results, null );
                            }
                            else
                            {
                                logQueryFriends(LogLevel.ERROR, r.Text);
                                E.call( onDone, null, r.Text );
                            }
                        }
                    }
                    catch( Exception ex)
                    {
                        logQueryFriends(LogLevel.ERROR, ex);
                        E.call( onDone, null, ex );
                    }
                }, null );
        }

        /**
         * Build a relative path for Graph API.
         * 
         * @param friendCount How many friends to ask for.
         * 
         * @param pictureWidth How large of a picture.
         * 
         * @param pictureHeight How large of a picture.
         */
        public static string buildRequestUrl(int friendCount, int pictureWidth, int pictureHeight)
        {
            // Example: buildRequestUrl(25, 64, 64) gives
            // "/v2.0/me?fields=id,name,friends.limit(25).fields(id,name,picture.width(64).height(64))".
            return string.Format( "/v2.0/me?fields=id,name,friends." +
                                  "limit({0}).fields(id,name,picture." +
                                  "width({1}).height({2}))",
                                    friendCount, pictureWidth, pictureHeight );
        }

        /**
         * Deserialize <code>string</code> into <code>List<FacebookFriend></code>.
         * 
         * @param json instance of <code>FB.API</code> callback <code>FBResult.Text</code>.
         */
        public static List<FacebookFriend> deserializeJson(string json)
        {
            try
            {
                // Any cast or parse failure in this block lands in the catch and yields null.
                Dictionary<string, object> dict = (Dictionary<string, object>) Json.Deserialize(json);

                object friends;
                if (dict.TryGetValue("friends", out friends))
                {
                    List<object> listFriends = (List<object>)((Dictionary<string, object>)friends)["data"];

                    // One malformed friend entry makes the whole list fail, not just that entry.
                    var results = F.select(listFriends, obj => new FacebookFriend(obj));

                    return F.toList(results);
                }
                else
                {
                    logDeserializationError("NO FRIENDS FOUND");
                }
            }
            catch( Exception ex)
            {
                logDeserializationError(ex);
            }

            return null;
        }

        /**
         * Get string type out of dictionary object or return "".
         * 
         * @param dict dictionary object
         * 
         * @param key Key value to get string from.
         */
        private static string getString(Dictionary<string, object> dict, string key)
        {
            object val;
            string retval = null;

            if (dict.TryGetValue(key, out val))
            {
                // A value that is not a string counts as missing, and missing or empty values both
                // come back as string.Empty, never null.
                retval = val as string;
            }

            return E.hasChars(retval) ? retval : string.Empty;
        }

        /**
         * Get int type out of dictionary object or return 0.
         * 
         * @param dict dictionary object
         * 
         * @param key Key value to get int from.
         */
        private static int getInt(Dictionary<string, object> dict, string key)
        {
            object val;
            long retval = 0;

            if (dict.TryGetValue(key, out val))
            {
                // MiniJSON returns integers as long, so numbers of any other type (for example
                // double) read as 0.
                if (val is long)
                {
                    retval = (long)val;
                }
            }

            // The cast truncates silently when the value lies outside int range.
            return (int)retval;
        }

        /**
         * Get bool type out of dictionary object or return false.
         * 
         * @param dict dictionary object
         * 
         * @param key Key value to get bool from.
         */
        private static bool getBool(Dictionary<string, object> dict, string key)
        {
            object val;
            bool retval = false;

            if (dict.TryGetValue(key, out val))
            {
                // Only a real JSON boolean is accepted. Strings such as "true" yield false.
                if (val is bool)
                {
                    retval = (bool)val;
                }
            }

            return retval;
        }

        /**
         * Load the <code>picture</code> texture from the <code>pictureUrl</code>.
         * 
         * @param onDone Callback passes <code>(isSuccessful:boolean, whichFriend:FacebookFriend)</code>.
         */
        public void loadPicture(Action<bool,FacebookFriend> onDone=null)
        {
            // Skips the download when a texture is already loaded or there is no URL, and reports
            // false in that case.
            if (picture == null && E.hasChars(pictureUrl))
            {
                E.startCoroutine( downloadPicture( onDone ) );
                return;
            }

            E.call( onDone, false, this );
        }

        /**
         * Download contents of <code>pictureUrl</code> and put texture in <code>picture</code>.
         * 
         * @param onDone Callback passes <code>(isSuccessful:boolean, whichFriend:FacebookFriend)</code>.
         */
        IEnumerator downloadPicture(Action<bool,FacebookFriend> onDone)
        {
            using (WWW www = new WWW(pictureUrl))
            {
                yield return www;
                // The width and height come from the JSON and may be 0. LoadImageIntoTexture
                // resizes the texture to the downloaded image.
                if (string.IsNullOrEmpty(www.error))
                {
                    picture = new Texture2D(pictureWidth, pictureHeight, TextureFormat.RGB24, false);
                    picture.wrapMode = TextureWrapMode.Clamp;
                    www.LoadImageIntoTexture(picture);
                }
                else
                {
                    logDownloadPicture(LogLevel.ERROR, www.error);
                }
            }

            // picture stays null when the download reported an error, so a later reload can
            // try again.
            if (picture != null)
            {
                logDownloadPicture(LogLevel.INFO, "SUCCESS");
                E.call(onDone, true, this);
            }
            else
            {
                logDownloadPicture(LogLevel.ERROR, "FAILED");
                E.call(onDone, false, this);
            }
        }

        /**
         * Logging method for consistency.
         * 
         * @param level LogLevel.
         * @param obj Contents message.
         */
        private void logDownloadPicture (
            LogLevel level,
            object obj )
        {
            Log.xlog( level,"ACCOUNT","FacebookFriend.downloadPicture({0}, '{1}'): {2}",id,name,obj);
        }

        /**
         * Logging method for consistency.
         * 
         * @param level LogLevel.
         * @param obj Contents message.
         */
        private static void logQueryFriends (
            LogLevel level,
            object obj )
        {
            Log.xlog( level, "ACCOUNT", "FacebookFriend.queryFriends(): {0}" ,obj );
        }

        /**
         * Logging method for consistency.
         * 
         * @param obj Contents message.
         */
        private static void logDeserializationError (
            object obj )
        {
            Log.xerror( "ACCOUNT", "FacebookFriend.deserializeJson(): {0}", obj );
        }

        /**
         * @copy Object.ToString()
         */
        public override string ToString()
        {
            return string.Format( "({0} '{1}' <dim={2}x{3} silhouette={4} {5}>)",
                            id, name,
                            pictureWidth, pictureHeight,
                            E.toString(isSilhouettePicture), pictureUrl );
        }
    } // FacebookFriend
}
