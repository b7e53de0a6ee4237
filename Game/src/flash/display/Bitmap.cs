namespace flash.display {
	/// <summary>
	/// A picture shown on screen; the pictures themselves are drawn by the engine.
	/// </summary>
	public class Bitmap : DisplayObject {
		/// <summary>
		/// The name of the icon the picture shows.
		/// </summary>
		public string bitmapName;
	}
}
