namespace com.alvoria.anno.statistic {
	using com.alvoria.anno.serialization;
	using FluorineFx.AMF3;
	using flash;

	/// <summary>
	/// The statistic entries of one interval as an array indexed by good id; goods without an
	/// entry hold null.
	/// </summary>
	public class GoodStatisticArrayVO : BaseGoodStatisticArrayVO {

		private Vector<GoodStatisticEntryVO> mEntries = new Vector<GoodStatisticEntryVO>();

		public Vector<GoodStatisticEntryVO> entries {
			get { return mEntries; }
			set { mEntries = value; }
		}

		/// <summary>
		/// The entry of the good, or null when it has none.
		/// </summary>
		public GoodStatisticEntryVO getValue(int goodId) {
			return goodId >= 0 && goodId < mEntries.length ? mEntries[goodId] : null;
		}

		/// <summary>
		/// The array length, then for each slot a presence byte and, when present, the entry.
		/// </summary>
		public override void writeExternal(IDataOutput output) {
			base.writeExternal(output);
			output.writeInt(mEntries.length);
			foreach (GoodStatisticEntryVO entry in mEntries) {
				if (writeNullableObject(entry, output)) {
					entry.writeExternal(output);
				}
			}
		}

		public override void readExternal(IDataInput input) {
			base.readExternal(input);
			int length = input.readInt();
			mEntries = new Vector<GoodStatisticEntryVO>(length);
			for (int i = 0; i < length; i++) {
				if (readNullableObject(input)) {
					GoodStatisticEntryVO entry = new GoodStatisticEntryVO();
					entry.readExternal(input);
					mEntries[i] = entry;
				}
			}
		}

		public override bool Equals(object obj) {
			return base.Equals(obj) && SerializationUtils.ArrayElementEquals(mEntries, ((GoodStatisticArrayVO) obj).mEntries);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		protected override void duplicateSubclassValues(GoodStatisticArrayVO duplicate) {
			duplicate.mEntries = new Vector<GoodStatisticEntryVO>(mEntries.length);
			for (int i = 0; i < mEntries.length; i++) {
				duplicate.mEntries[i] = mEntries[i] == null ? null : (GoodStatisticEntryVO) mEntries[i].duplicate();
			}
		}
	}
}
