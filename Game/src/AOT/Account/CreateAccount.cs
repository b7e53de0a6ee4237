/*
 * Maps a create_account XML element; each public field is read from or written to a child element
 * of the same name.
 */
using System.Xml.Serialization;

namespace AOT.Account
{
    [XmlRoot("create_account")]
    public class CreateAccount
    {
    	public string playerid;
        public string sessionid;
        public string username;
        public string email;
        public string password;
        public string result;
        public string rows;
    }
}
