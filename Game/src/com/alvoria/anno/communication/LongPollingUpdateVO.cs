namespace com.alvoria.anno.communication {
	using com.alvoria.anno.serialization;
	using FluorineFx.AMF3;
	using flash;

	/// <summary>
	/// The ids of the base, followed by the server responses collected since the last poll.
	/// </summary>
	public class LongPollingUpdateVO : BaseLongPollingUpdateVO {

		private Vector<ServerResponseVO> mResponses = new Vector<ServerResponseVO>();

		public Vector<ServerResponseVO> responses {
			get { return mResponses; }
		}

		/// <summary>
		/// After the base's ids: the count, then each response as a dynamic object (presence byte,
		/// class id, body).
		/// </summary>
		public override void writeExternal(IDataOutput output) {
			base.writeExternal(output);
			output.writeInt(mResponses.length);
			foreach (ServerResponseVO response in mResponses) {
				writeDynamicObject(response, output);
			}
		}

		public override void readExternal(IDataInput input) {
			base.readExternal(input);
			int count = input.readInt();
			mResponses = new Vector<ServerResponseVO>();
			for (int i = 0; i < count; i++) {
				mResponses.push((ServerResponseVO) readDynamicObject(input));
			}
		}

		public override bool Equals(object obj) {
			return base.Equals(obj) && SerializationUtils.ArrayElementEquals(mResponses, ((LongPollingUpdateVO) obj).mResponses);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		protected override void duplicateSubclassValues(LongPollingUpdateVO duplicate) {
			duplicate.mResponses = new Vector<ServerResponseVO>();
			foreach (ServerResponseVO response in mResponses) {
				duplicate.mResponses.push(response == null ? null : (ServerResponseVO) response.duplicate());
			}
		}
	}
}
