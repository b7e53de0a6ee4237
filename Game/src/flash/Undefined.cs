namespace flash {
	/// <summary>
	/// The ActionScript undefined value: one shared instance, told apart from null by reference.
	/// </summary>
	public sealed class Undefined {
		public static readonly Undefined VALUE = new Undefined();

		private Undefined() {
		}

		public override string ToString() {
			return "undefined";
		}
	}
}
