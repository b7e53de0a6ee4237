/*
 * Parses a block-list reply whose root and item elements match BlockList's XML, adding the
 * inherited error field. ToString prints "null" when there is no error.
 */
using RalroTix;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace AOT.Account
{
    [XmlRoot("userList")]
    public class BlockListResponse : MobileAuthBaseResponse
    {
        private static readonly object NULL = "null";

        [XmlElement("userList")]
        public List<string> userList;

        public override string ToString()
        {
            return string.Format("error=[{0}] userList=[{1}]", error ?? NULL, userList.toString());
        }
    }
}
