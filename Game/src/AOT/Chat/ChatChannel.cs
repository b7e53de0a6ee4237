/*
 * Holds the chat channel names. setLanguage rebuilds the global and help names from fixed base
 * names, so repeated calls do not stack suffixes, while GUILD stays unchanged.
 */
using System;
using AOT.Views;

namespace AOT.Chat {
  public static class ChatChannel {
    public static string GLOBAL = "global-1";
    public static string HELP = "help-1";
    public static string GUILD = "guild";
    public static void setLanguage(string language) {
      GLOBAL = makeChatChannelName("global-1", language);
      HELP = makeChatChannelName("help-1", language);
    }
    private static string makeChatChannelName(string name, string lang) {
      // For "global-1" and "en" this yields "global-1-en_en", with the language appearing twice.
      return string.Format("{0}-{1}_{1}", name, lang);
    }
    public static string selectShoutChannel(ChannelState state) {
      switch (state) {
        case ChannelState.GLOBAL: return GLOBAL;
        case ChannelState.HELP: return HELP;
        default: throw new ArgumentOutOfRangeException("state", state, "ChatChannel.selectShoutChannel()");
      }
    }
  }
}
