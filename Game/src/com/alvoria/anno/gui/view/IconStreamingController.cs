/*
 * Takes an icon streaming set through streamSet, whose empty body does nothing with it.
 */
using com.alvoria.anno.GraphicStreaming;
using flash.display;
using flash;


namespace com.alvoria.anno.gui.view {
 public class IconStreamingController {
  public static void streamSet(ClientIconStreamingSetVO clientIconStreamingSetVo) {
  }
 }
}
