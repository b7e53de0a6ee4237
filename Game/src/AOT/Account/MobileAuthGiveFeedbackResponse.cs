/*
 * XML answer with root element response, holding a result string beside the inherited error.
 */
using System.Xml.Serialization;

namespace AOT.Account
{
    //-------------------------------------------------------------------------
    [XmlRoot("response")]
    public class MobileAuthGiveFeedbackResponse : MobileAuthBaseResponse
    {
        public string result;
    }
}
