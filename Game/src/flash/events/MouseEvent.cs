namespace flash.events {
	/// <summary>
	/// A pointer event at a position; with no display list the stage position is the local one.
	/// </summary>
	public class MouseEvent : Event {
		public double localX;
		public double localY;

		public MouseEvent(string type, bool bubbles = true, bool cancelable = false, double localX = 0, double localY = 0) : base(type, bubbles, cancelable) {
			this.localX = localX;
			this.localY = localY;
		}

		public double stageX {
			get { return localX; }
		}
		public double stageY {
			get { return localY; }
		}

		public override Event clone() {
			return new MouseEvent(type, bubbles, cancelable, localX, localY);
		}
	}
}
