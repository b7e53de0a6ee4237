/*
 * Holds one request entry, a good (type 1) or a building (type 2), with its name, quota and
 * blocked flag.
 */
namespace com.alvoria.anno.gui.view.game.vo {
	using RalroTix;

	public class RequestGVO : flash.Object {
		public const int TYPE_GOOD = 1;
		public const int TYPE_BUILDING = 2;

		public int type;
		public string name;
		public int quota;

		public bool blocked;

		public RequestGVO() {
		}

		public override string toString() {
			return "(RequestGVO " + name + " T:" + E.toString(type) + " Q:" + E.toString(quota) + " B:" + E.toString(blocked) + ")";
		}

		/// <summary>
		/// Sets all four fields and returns this, so it can be chained straight after construction.
		/// </summary>
		public virtual RequestGVO init(int type, string name, int quota, bool blocked) {
			this.type = type;
			this.name = name;
			this.quota = quota;
			this.blocked = blocked;

			return this;
		}

	}
}
