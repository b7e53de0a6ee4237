/*
 * XML answer with root element response, holding a result string beside the inherited error.
 */
using System.Xml.Serialization;

namespace AOT.Account
{
    //-------------------------------------------------------------------------
    [XmlRoot("response")]
    public class MobileAuthResetPasswordResponse : MobileAuthBaseResponse
    {
        public string result;
    }
}
