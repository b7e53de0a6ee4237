namespace flash.display {
	/// <summary>
	/// Pixel data to draw into or from. No pixels are kept: the game draws through the engine.
	/// </summary>
	public class BitmapData : Object {
	}
}
