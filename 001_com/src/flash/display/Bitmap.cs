namespace flash.display {
	/// <summary>
	/// A picture shown on screen; the pictures themselves are drawn by the engine.
	/// </summary>
	public class Bitmap : DisplayObject {
	}
}
