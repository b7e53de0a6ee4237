/*
 * Base of the XML answer types. error holds the server error element when present, and the login
 * and token answers treat a non-null error as failure. ToString prints the runtime type and the
 * error.
 */
using System.Xml.Serialization;

using RalroTix.Error;

using com.alvoria.anno.communication;

namespace AOT.Account
{
    //-------------------------------------------------------------------------
    public class MobileAuthBaseResponse
    {
        public ServerError error;

        //---------------------------------------------------------------------
        public MobileAuthBaseResponse()
        {
        }

        //---------------------------------------------------------------------
        public override string ToString()
        {
            return string.Format("{0}: {1}", GetType(), error);
        }
    }
}
