/*
 * XML answer with root element response, carrying gis_token beside the inherited error.
 */
using System.Xml.Serialization;

namespace AOT.Account
{
    //-------------------------------------------------------------------------
    [XmlRoot("response")]
    public class MobileAuthCreateResponse : MobileAuthBaseResponse
    {
        public string gis_token;
    }
}
