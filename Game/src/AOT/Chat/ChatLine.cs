/*
 * Holds one chat line with its sender data and display colour, and trims a list of lines from the
 * oldest end.
 */
using System.Collections.Generic;
using UnityEngine;
using RalroTix;

namespace AOT.Chat {
  public class ChatLine {
    private readonly string mType;
    public string timeStamp;
    public string friendName;
    public string entireMessage;
    public readonly string friendId;
    public Color color;
    public bool isInteractive;

    public ChatLine(string type, string timeStamp, string friendName, string entireMessage, string friendId, Color color, bool isInteractive) {
      this.mType = type;
      this.timeStamp = timeStamp;
      this.entireMessage = entireMessage;
      this.friendName = friendName;
      this.color = color;
      this.friendId = friendId;
      this.isInteractive = isInteractive;
    }

    public bool isFriend() {
      // The type text is matched exactly, so only "FRIEND" and "SELF" are recognised; any other
      // type is neither.
      return mType == "FRIEND";
    }

    public bool isMine() {
      return mType == "SELF";
    }

    public bool hasInvalidFriend() {
      return E.isNullOrEmpty( friendId );
    }

    public override string ToString() {
      return string.Format( "type={0} timeStamp='{1}' name='{2}' id='{3}' text='{4}'",
          mType, timeStamp, friendName, friendId, entireMessage );
    }
  }

  public static class ChatLineExtensions {
    public static List<ChatLine> trimStart( this List<ChatLine> lines, int maxChatLines ) {
      // Removes lines while Count is at or above the limit, which leaves room for one more. With a
      // limit of 50 and 50 lines, one is removed and 49 remain.
      while ( lines.Count>=maxChatLines ) {
        lines.RemoveAt( 0 );
      }
      return lines;
    }
  }
}
