/*
 * Maps a delete_account XML element, with each field mapped to a child element of that name.
 */
using System.Xml.Serialization;

namespace AOT.Account
{
    [XmlRoot("delete_account")]
    public class DeleteAccount
    {
        public string username;
        public string result;
        public string rows;
    }
}
