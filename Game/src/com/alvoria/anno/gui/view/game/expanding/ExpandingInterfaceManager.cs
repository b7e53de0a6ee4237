/*
 * A static update hook that takes a string vector; the empty body leaves it unread.
 */
using flash.display;
using flash.net;
using flash.events;
using flash.utils;
using flash;
using System.Resources;
using mx.core;


namespace com.alvoria.anno.gui.view.game.expanding {
 public class ExpandingInterfaceManager {
  public static void update(Vector<string> lookup) {
  }
 }
}
