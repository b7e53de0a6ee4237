/*
 * Holds the start-up connection settings, read from an XML "params" document or from Definitions,
 * with field defaults for a local test server. It checks whether a usable user or token is present
 * and copies the values into the Flex application parameters and the CustomPreloader statics.
 * setGlobals writes the globals first, logs them and then lets the preloader read them back, so
 * the preloader sees the bb URL with its trailing slash added. selectUser is shared with
 * Communicator, so both derive the same player id.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using AOT.Account;
using com.alvoria.anno.preloader;
using RalroTix.Logging;
using RalroTix.Resources;
using RalroTix;
using UnityEngine;

using Params = spark.components.Application.Params;

namespace com.alvoria.anno.communication
{
    [XmlRoot("params")]
    public class ConnectionParameters
    {
        public string playerid = "101";
        public string sessionid = "77777777777777777777777777777777";
        public string lang = "en-uk";
        public string country = "AT";
        public string s = "http://game-server.example:80/AO1404"; // static url
        public string bb = "http://game-server.example:8888/"; // bigBrotherURL
        public string ubb = "true"; // true=useBigBrother
        public string e = "true"; // true=useExternalServer
        public string chatB = "http://game-server.example:7070"; // chatServerHttps
        public string chatS = "http://game-server.example:7070"; // chatServerHttp
        public string gamestatemode = "game"; // "normal" if TargetSelection needs to be visible at startup

        public string avatarImageUrl = "http://game-server.example/imagecreator/Avatar_Images/";

        /// <summary>
        /// These parameters are set by the GIS and need to be passed on to normal url params during the test.
        /// </summary>
        public string retryWithUnhashed = string.Empty;

        public string gis_token = string.Empty;

        public bool hasWorld;
        public string worldid;

        /// <summary>
        /// Not read from XML; each factory method sets it to an OK result.
        /// </summary>
        [XmlIgnore]
        public MobileAuthResult result;

        private static Params topParams
        {
            get { return mx.core.FlexGlobals.topLevelApplication.parameters; }
        }

        public static ConnectionParameters createFromXmlStream(Stream stream)
        {
            var param = XmlReader.readXml<ConnectionParameters>(stream);
            param.result = MobileAuthResult.createResultOk();
            return param;
        }

        public static ConnectionParameters createFromDefinitions()
        {
            var def = Definitions.instance;
            // Both chat URLs come from one definition; fields not listed, such as lang, country,
            // flags, gis_token and worldid, keep their defaults.
            return new ConnectionParameters
            {
                playerid = selectUser(def),
                sessionid = def.annoAuthToken,
                s = def.annoStaticUrl,
                bb = def.annoServer,
                chatB = def.chatServerUrl,
                chatS = def.chatServerUrl,
                avatarImageUrl = def.avatarImageUrl,
                result = MobileAuthResult.createResultOk(),
            };
        }

        public static string selectUser(Definitions def)
        {
            switch (def.annoAuthMethod)
            {
                case AuthenticationMethod.USE_AUTH_USER: return def.annoAuthUser;
                // Builds the id from the local IPv4 address: "1" plus the last octet padded to
                // three digits, so an address ending in .7 gives "1007" and one ending in .42
                // gives "1042".
                case AuthenticationMethod.USE_LOCAL_IP:
                    try
                    {
                        var playerNetwork = Network.player;
                        var ip = playerNetwork.ipAddress;
                        const string NO_IP = "0.0.0.0";
                        // With no address, and on any exception while reading or parsing it, the
                        // configured user is used instead.
                        if (ip == NO_IP)
                        {
                            return def.annoAuthUser;
                        }
                        var parts = ip.Split('.');
                        var last = parts.last();
                        // The result is all digits, which CommunicationContext needs because it
                        // parses the user with int.Parse.
                        return "1" + E.toInt(last).ToString("D3");
                    }
                    catch (Exception)
                    {
                        return def.annoAuthUser;
                    }
                default: return def.annoAuthUser;
            }
        }

        public bool isGameworldInMaintenance()
        {
            // Without an auth result the game world counts as not in maintenance.
            return result != null && result.isGameworldInMaintenance();
        }

        public bool hasValidToken()
        {
            return gis_token.hasChars();
        }

        public bool hasValidUser()
        {
            // A language is required as well as the player and session ids.
            return playerid.hasChars() && sessionid.hasChars() && lang.hasChars();
        }

        public void setGlobals()
        {
            doSetFlexGlobals();
            logFlexGlobals();
            doSetCustomPreloader();
        }

        private void doSetFlexGlobals()
        {
            var globals = topParams;
            globals.playerid = playerid;
            globals.sessionid = sessionid;
            globals.lang = lang;
            globals.country = country;
            globals.s = s;
            globals.bb = bb.EndsWith("/") ? bb : bb + '/'; // add ending slash if missing
            globals.ubb = ubb;
            globals.e = e;
            globals.chatS = chatS;
            globals.chatB = chatB;
            globals.gamestatemode = gamestatemode;
            globals.avatarImageUrl = avatarImageUrl;
            globals.retryWithUnhashed = retryWithUnhashed;
            globals.gisToken = gis_token;
            globals.worldid=worldid;
        }

        private void doSetCustomPreloader()
        {
            var globals = topParams;
            CustomPreloader.BIG_BROTHER_URL = globals.bb;
            // These flags compare exactly with "true", so "True" or "1" count as false.
            CustomPreloader.RETRY_WITH_HASHED = globals.retryWithUnhashed == "true";
            // s may list several static URLs separated by '|'; a single URL gives a one-element
            // list.
            CustomPreloader.STATIC_FILES_URL_LIST = flash.String.split(globals.s, "|");
            // The preloader's language is cleared, not taken from lang.
            CustomPreloader.USER_LANGUAGE = null;
            CustomPreloader.USE_BIG_BROTHER = globals.ubb == "true";
            CustomPreloader.USE_EXTERNAL_SERVER = globals.e == "true";
        }

        private void logFlexGlobals()
        {
            var globals = topParams;
            var b = new StringBuilder(1000);
            b.AppendLine("ConnectionParameters.setFlexGlobals():");
            buildFlexGlobalsString(b, globals);
            // Adds retryWithUnhashed, which getFlexGlobalsString leaves out; the whole block is
            // logged at warning level.
            append(b, "retryWithUnhashed", globals.retryWithUnhashed);
            Log.xwarn(Logname.SERVER, b.ToString());
        }

        public static string getFlexGlobalsString()
        {
            var b = new StringBuilder(1000);
            buildFlexGlobalsString(b, topParams);
            return b.ToString();
        }

        private static void buildFlexGlobalsString(StringBuilder b, Params p)
        {
            append(b, "playerid", p.playerid);
            append(b, "sessionid", p.sessionid);
            append(b, "gisToken", p.gisToken);
            append(b, "worldid", p.worldid);
            append(b, "lang", p.lang);
            append(b, "country", p.country);
            append(b, "s", p.s);
            append(b, "bb", p.bb);
            append(b, "ubb", p.ubb);
            append(b, "e", p.e);
            append(b, "chatS", p.chatS);
            append(b, "chatB", p.chatB);
            append(b, "gamestatemode", p.gamestatemode);
            append(b, "avatarImageUrl", p.avatarImageUrl);
        }

        private static void append(StringBuilder b, string key, string value, string eol = "\n")
        {
            // Each entry is written as "key = value" followed by a newline by default.
            b.Append(key).Append(" = ").Append(value).Append(eol);
        }
    }
}
