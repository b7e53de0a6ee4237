/*
 * Holds the fields of an update_username XML document, all kept as text.
 */
using System.Xml.Serialization;
using RalroTix.Logging;
using RalroTix.Resources;

namespace AOT.Account {

  [XmlRoot( "update_username" )]
  public class UpdateUsername {
    public string username;
    public string email;
    public string result;
    public string rows;
  }
}
