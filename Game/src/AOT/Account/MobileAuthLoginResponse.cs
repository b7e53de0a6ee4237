/*
 * Login answer parsed from the XML root response. With an error it yields a failed result with
 * player and session ids null; otherwise it yields the gis token, the world flag and an ok result.
 */
using System.Xml.Serialization;

using com.alvoria.anno.communication;

namespace AOT.Account
{
    //-------------------------------------------------------------------------
    [XmlRoot("response")]
    public class MobileAuthLoginResponse : MobileAuthBaseResponse
    {
        public string gis_token;
        public string has_world;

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
                cp.gis_token = gis_token;
                // Only the exact string "1" counts, so "0", "true" or a missing element give
                // false.
                cp.hasWorld = has_world == "1";
                cp.result = MobileAuthResult.createResultOk();
            }

            return cp;
        }
    }
}
