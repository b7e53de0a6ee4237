/*
 * XML answer with root element response. shutdown holds the announced time as text, and ToString
 * returns it unchanged, possibly null.
 */
using System.Xml.Serialization;

namespace AOT.Account
{
    //-------------------------------------------------------------------------
    [XmlRoot("response")]
    public class MobileAuthMaintenanceResponse
    {
        public string shutdown;

        //---------------------------------------------------------------------
        public override string ToString()
        {
            return shutdown;
        }
    }
}
