/*
 * Text message with display settings. When the settings are omitted, it is placed at 50 percent
 * from the top, with size 13 and a default color value.
 */
#pragma warning disable 109
namespace com.alvoria.anno.gui.model.vo {
public class OnScreenMessageGVO : flash.Object{
public int size;
public int color;
public int delay;
public int topInPercent;
public string text;
public OnScreenMessageGVO(string _text,int _delay,int _topInPercent = 50,int _color = 16117190,int _size = 13) {
this.text = _text;
this.delay = _delay;
this.topInPercent = _topInPercent;
this.color = _color;
this.size = _size;
}
}
}
#pragma warning restore 109
