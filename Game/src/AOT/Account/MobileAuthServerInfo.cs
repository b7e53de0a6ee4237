/*
 * Maps the sign-in server's server-info reply, with its proposed player name and its game worlds,
 * and keeps the typed response next to the base result built from it.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using RalroTix.Http;
using RalroTix.Logging;
using RalroTix.Resources;

namespace AOT.Account {
[XmlRoot( "response" )]
public class MobileAuthServerInfoResponse : MobileAuthBaseResponse {

  public string proposed_player_name;

  /// <summary>
  /// The worlds arrive wrapped in a game_worlds element, with one game_world element per entry.
  /// </summary>
  [XmlArray( "game_worlds" )]
  [XmlArrayItem( "game_world" )]
  public List<GameWorld> game_worlds;

  public class GameWorld {
    public string game_server_load;
    public string id;
    public string name;
  }
}

public class MobileAuthServerInfo : MobileAuthBase {

  public MobileAuthServerInfoResponse response;

  public MobileAuthServerInfo( MobileAuthServerInfoResponse serverResponse ) : base( serverResponse ) {
    response = serverResponse;
  }
}

}
