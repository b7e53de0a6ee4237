/*
 * Maps the server's friend-list reply into friend entries, each with an id and a network type, and
 * formats both for logs.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using RalroTix;
using RalroTix.Logging;
using RalroTix.Resources;

namespace AOT.Account  {

  [XmlRoot( "response" )]
  public class SocialFriendsResponse : MobileAuthBaseResponse {

    static readonly object NULL = "null";

    /// <summary>
    /// Because XmlElement is put on the list, the entries sit directly under response as repeated
    /// friendList elements, with no wrapping element.
    /// </summary>
    [XmlElement("friendList")]
    public List<SocialFriend> friendList;

    public override string ToString() {
      return string.Format("error=[{0}] friends=[{1}]",
          error ?? NULL, E.toString(friendList));
    }
  }

  public class SocialFriend {
    public string id;
    public int type;
    public SocialFriend() {}
    public const int TYPE_FACEBOOK = 1;
    public const int TYPE_GAMECENTER = 2;
    public override string ToString() {
      return string.Format( "({0} {1})", id, type );
    }
  }
}
