/*
 * getBitmapDataByName returns null for every name, so callers must handle a null result.
 */
#pragma warning disable 109
namespace com.alvoria.anno.gui.utils {
public class BitmapAtlas : flash.Object{
public BitmapAtlas() {
}
 
public virtual global::flash.display.BitmapData getBitmapDataByName(string name) {
return null;
}
}
}

#pragma warning restore 109
