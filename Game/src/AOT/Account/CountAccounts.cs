/*
 * Maps a count_accounts XML element; each field becomes a child element of the same name.
 */
using System.Xml.Serialization;

namespace AOT.Account
{
    [XmlRoot("count_accounts")]
    public class CountAccounts
    {
        public string property;
        public string value;
        public int    count;
    }
}
