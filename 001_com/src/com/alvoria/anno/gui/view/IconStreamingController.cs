using com.alvoria.anno.GraphicStreaming;
using flash.display;
using flash;
using com.alvoria.anno.gui.view.tutorial.acts;
using com.alvoria.core.dataaccess.streaming;
using com.alvoria.anno.constants.events.graphicsstreaming;
using com.alvoria.anno.quest.external;


namespace com.alvoria.anno.gui.view {
 public class IconStreamingController {
  /// <summary>
  /// Accepts a streaming set and returns at once, so no icons are loaded or events raised by this
  /// call.
  /// </summary>
  public static void streamSet(ClientIconStreamingSetVO clientIconStreamingSetVo) {
  }
 }
}
