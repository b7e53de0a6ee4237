/*
 * Groups friend pictures by game world for display. The static request builds one mapping for each
 * world the sign-in server reports, each starting with empty friend lists. The add methods then
 * fill in the pictures.
 */
using AOT.Views;
using RalroTix.Error;
using RalroTix.Http;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AOT.Account {

  public class SocialFriendsServerMapping {

    public readonly string worldId;
    public readonly string worldName;

    public readonly List<SocialItem> facebookFriends = new List<SocialItem>();
    public readonly List<SocialItem> localFriends = new List<SocialItem>();
    public readonly List<SocialItem> allFriends = new List<SocialItem>();

    public SocialFriendsServerMapping( string worldId, string worldName ) {
      this.worldId = worldId;
      this.worldName = worldName;
    }

    public void addFacebookFriend( Texture2D picture ) {
      addFriend( picture, facebookFriends );
    }

    public void addLocalFriend( Texture2D picture ) {
      addFriend( picture, localFriends );
    }

    /// <summary>
    /// Wraps the picture in one SocialItem and adds that same instance to both the given list and
    /// allFriends. allFriends therefore holds every friend in the order they were added.
    /// </summary>
    private void addFriend( Texture2D picture, List<SocialItem> friends ) {
      SocialItem socialItem = new SocialItem {picture = picture};
      friends.Add( socialItem );
      allFriends.Add( socialItem );
    }

    /// <summary>
    /// Asks the sign-in server for the player's worlds (with no social network signed in, no
    /// friends are known); answers on the game loop with the mappings, or null and the error.
    /// </summary>
    public static void request( Action<List<SocialFriendsServerMapping>, object> onReceivedMappingsOrError ) {
      // Set by the first delegate and read by the second, so the completion step relies on
      // execAsync running them in that order.
      MobileAuthServerInfo info = null;
      flash.net.URLEnvironment.execAsync(
          () => info = new MobileAuthAccount().requestServerInfo( mx.core.FlexGlobals.topLevelApplication.parameters.gisToken ),
          () => {
            // A missing info reports GIS_SERVER_INFO_FAILED; a failed one passes on its own error.
            if ( info == null || !info.result.ok ) {
              onReceivedMappingsOrError( null, info != null ? info.result.error : new ErrorMsg( ErrorCode.GIS_SERVER_INFO_FAILED ) );
              return;
            }
            var mappings = new List<SocialFriendsServerMapping>();
            foreach ( var world in info.response.game_worlds ) {
              mappings.Add( new SocialFriendsServerMapping( world.id, world.name ) );
            }
            onReceivedMappingsOrError( mappings, null );
          } );
    }
  }
}
