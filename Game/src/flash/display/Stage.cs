namespace flash.display {
	/// <summary>
	/// The whole screen area, with the pointer position the input code last reported.
	/// </summary>
	public class Stage : DisplayObject {
		public int mouseX;
		public int mouseY;
	}
}
