namespace com.alvoria.anno.island {
	using com.alvoria.anno.serialization;
	using FluorineFx.AMF3;
	using flash;

	/// <summary>
	/// An island generation configuration with its loot tables, looked up by name.
	/// </summary>
	public class IslandGenerationConfigVO : BaseIslandGenerationConfigVO {

		private Vector<IslandLoottableVO> mLoottables = new Vector<IslandLoottableVO>();

		/// <summary>
		/// The first loot table with the name, or null.
		/// </summary>
		public IslandLoottableVO getLoottable(string name) {
			foreach (IslandLoottableVO loottable in mLoottables) {
				if (loottable.name == name) {
					return loottable;
				}
			}
			return null;
		}

		/// <summary>
		/// After the base's fields: the count of loot tables, then each table's body.
		/// </summary>
		public override void writeExternal(IDataOutput output) {
			base.writeExternal(output);
			output.writeInt(mLoottables.length);
			foreach (IslandLoottableVO loottable in mLoottables) {
				loottable.writeExternal(output);
			}
		}

		public override void readExternal(IDataInput input) {
			base.readExternal(input);
			int count = input.readInt();
			mLoottables = new Vector<IslandLoottableVO>();
			for (int i = 0; i < count; i++) {
				IslandLoottableVO loottable = new IslandLoottableVO();
				loottable.readExternal(input);
				mLoottables.push(loottable);
			}
		}

		public override bool Equals(object obj) {
			return base.Equals(obj) && SerializationUtils.ArrayElementEquals(mLoottables, ((IslandGenerationConfigVO) obj).mLoottables);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		protected override void duplicateSubclassValues(IslandGenerationConfigVO duplicate) {
			duplicate.mLoottables = new Vector<IslandLoottableVO>();
			foreach (IslandLoottableVO loottable in mLoottables) {
				duplicate.mLoottables.push((IslandLoottableVO) loottable.duplicate());
			}
		}
	}
}
