/*
 * Extension helpers for friend lists, friend notifications and lists of toggleable item views.
 * Name lookups are exact and case-sensitive, except in findByNameIgnoreCase. The list methods
 * change the list they are given in place. addOrUpdate, removeFriendByName and the string lookups
 * return false or -1 when handed a null list or friend.
 */
using System;
using System.Collections.Generic;
using com.alvoria.anno.friend;
using com.alvoria.anno.gui;
using PureMVC.Interfaces;
using UnityEngine;
using RalroTix;
using com.alvoria.anno.gui.view.game.vo;

namespace AOT.Avatar {

  public static class FriendHelper {
    
    /// <summary>
    /// Plain == on strings, so "Anna" and "anna" count as different friends here.
    /// </summary>
    private static readonly Func<FriendVO, FriendVO, bool> MATCHES_NAME = (x, y) => x.friendName == y.friendName;

    private static readonly Func<FriendVO, FriendVO, int> FRIENDS_COMPARER = (x, y) => x.CompareTo( y );

    public static readonly Action<FriendVO> TELL_PICTURE_CHANGED = friend => {
      // The notification carries the changed friend as its body.
      ApplicationFacade.sendNotification( "FRIEND_PICTURE_UPDATED", friend );
    };
    
    public static MailViewGVO makeMail ( this FriendVO friend ) {
      return new MailViewGVO((int)MailTab.INBOX, -1, friend.friendName);
    }

    /// <summary>
    /// Replaces an entry that has the same name, or appends a new one. The picture notice is sent
    /// only when the old image name differs ordinally from the new one. An equal name sends nothing.
    /// </summary>
    public static bool addOrUpdate( this List<FriendVO> friends, FriendVO friend ) {
      if ( isNull(friends) || isNull(friend) ) {
        return false;
      }
      int index = friends.findByName( friend );
      if ( index < 0 ) {
        friends.Add( friend );
      }
      else {
        bool pictureChanged = string.CompareOrdinal( friends[index].friendAvatarImageName, friend.friendAvatarImageName ) != 0;
        // The new entry takes the old one's place, so the list order is unchanged.
        friends[index] = friend;
        if ( pictureChanged ) TELL_PICTURE_CHANGED( friend );
      }
      return true;
    }

    public static bool removeFriendByName( this List<FriendVO> friends, FriendVO friend ) {
      if ( isNull( friends ) || isNull( friend ) ) {
        return false;
      }
      // Only the first entry with that name is removed; any later duplicates stay.
      int index = friends.findByName( friend );
      if ( index < 0 ) {
        return false;
      }
      friends.RemoveAt( index );
      return true;
    }
    
    public static List<FriendVO> sortByStatus( this List<FriendVO> friends ) {
      // Returns the same list it was given, after passing it to F.sort with FriendVO's own
      // CompareTo as comparer.
      F.sort( friends, FRIENDS_COMPARER );
      return friends;
    }

    public static int findByName( this List<FriendVO> friends, FriendVO friend ) {
      return F.indexOf( friends, friend, MATCHES_NAME );
    }

    public static int findByName( this List<FriendVO> friends, string friendName ) {
      if ( isNull( friends ) || isNull( friendName ) ) {
        return -1;
      }
      for ( int i = 0; i < friends.Count; i++ ) {
        FriendVO f = friends[i];
        // Null entries are skipped, and the first match wins.
        if ( f != null && f.friendName == friendName ) {
          return i;
        }
      }
      return -1;
    }

    public static int findByNameIgnoreCase( this List<FriendVO> friends, string friendName ) {
      if ( isNull( friends ) || isNull( friendName ) ) {
        return -1;
      }
      for ( int i = 0; i < friends.Count; i++ ) {
        FriendVO f = friends[i];
        // Ordinal comparison that ignores case, so "ANNA" finds "Anna".
        if ( f != null && string.Compare( f.friendName, friendName, StringComparison.OrdinalIgnoreCase ) == 0 ) {
          return i;
        }
      }
      return -1;
    }

    public static FriendVO getFriend( this INotification n ) {
      // Null when there is no notification or when its body is not a FriendVO.
      return isNull( n ) ? null : n.body as FriendVO;
    }

    public static void toggleDetailItemView<T>( this IItemViewsHolder<T> holder, T itemView ) where T : class, IToggleableItemView {
      if ( isNull( holder ) || isNull( itemView ) ) {
        return;
      }
      var itemViews = holder.itemViews;
      foreach ( T view in itemViews ) {
        // Reference identity, not equality, picks the view. The chosen one flips its detail and
        // every other view hides its detail, so at most the chosen one stays open.
        if ( ReferenceEquals( itemView, view ) ) {
          view.toggleDetail();
        }
        else {
          view.hideDetail();
        }
      }
    }

    public static void forAllItemViews<T>( this IItemViewsHolder<T> holder, Action<IToggleableItemView> action )
        where T : IToggleableItemView {
      if ( isNull( holder ) || isNull( action ) ) {
        return;
      }
      var itemViews = holder.itemViews;
      // Unlike toggleDetailItemView, a holder whose itemViews is null is simply ignored here.
      if ( isNull( itemViews ) ) {
        return;
      }
      for ( int i = 0; i < itemViews.Count; i++ ) {
        action( itemViews[i] );
      }
    }

    private static bool isNull( object obj ) {
      return obj == null;
    }
  }
}
