/*
 * Maps the token answer, whose XML root is response, onto ConnectionParameters. XmlSerializer
 * fills the public fields from child elements with the same names. createConnectionParameters then
 * yields either a failed result carrying the server error, or, when there is no error, the session
 * and world values from world_data with an ok result.
 */
using System.Xml.Serialization;

using com.alvoria.anno.communication;

namespace AOT.Account
{
    //-------------------------------------------------------------------------
    [XmlRoot("response")]
    public class MobileAuthAOTokenResponse : MobileAuthBaseResponse
    {
        public string game_token;
        public string gis_token;
        public string user_id;

        public WorldData world_data;

        public ConnectionParameters createConnectionParameters()
        {
            ConnectionParameters cp = new ConnectionParameters();

            if(error != null)
            {
                cp.playerid = null;
                cp.sessionid = null;

                cp.result = MobileAuthResult.createResultNotOk(error);
            }
            else
            {
                // world_data is read only on the success path. Below, ubb becomes "true" only when
                // bigbrother is exactly "1", so "0", "true" or a missing value all give "false".
                WorldData wd = world_data;

                cp.playerid = user_id;
                cp.sessionid = game_token;
                cp.worldid = wd.id;
                cp.bb = wd.game_url;
                cp.s = wd.settings_url;
                cp.avatarImageUrl = wd.avatar_url;
                // The single chat server URL fills both chat fields.
                cp.chatB = wd.chatserver_url;
                cp.chatS = cp.chatB;
                cp.ubb = wd.bigbrother == "1" ? "true" : "false";
                cp.gis_token = gis_token;

                cp.result = MobileAuthResult.createResultOk();
            }

            return cp;
        }

        //# ##############################################################################
        //#                                                                              #
        //#  WORLD DATA                                                                  #
        //#                                                                              #
        //# ##############################################################################

        public class WorldData
        {
            public string asset_url;

            public string avatar_url;

            public string bigbrother;

            public string id;

            public string name;

            public string settings_url;

            public string chatserver_url;

            public string game_url;

        }
    }
}
