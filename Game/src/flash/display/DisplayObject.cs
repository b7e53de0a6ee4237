using flash.events;

namespace flash.display {
	/// <summary>
	/// Something that can be shown. Nothing is drawn here: it keeps the position the code sets
	/// and reads back.
	/// </summary>
	public class DisplayObject : EventDispatcher {
		public double x;
		public double y;
	}
}
