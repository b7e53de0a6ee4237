using System;
using FluorineFx;
using FluorineFx.AMF3;

namespace com.alvoria.anno.communication
{
	/// <summary>
	/// The first message of a client to the game server: who it is (player id and session) and
	/// which client version it runs. The server answers with a ClientInitializationResponse.
	/// </summary>
	[RemoteClass(alias="com.alvoria.anno.communication.ClientInitializationMessage")]
	public class ClientInitializationMessage : flash.Object, IExternalizable, Duplicable, VODynamicType {
		public int playerId;
		public string version;
		public string sessionId;

		public ClientInitializationMessage() {
		}

		public Type serializationType() {
			return typeof(ClientInitializationMessage);
		}

		public bool isDuplicated() {
			return false;
		}

		public VODynamicType duplicate() {
			return this;
		}

		public override string toString() {
			return "ClientInitializationMessage [playerId=" + playerId + ", version=" + version + "]";
		}

		/// <summary>
		/// Player id, version, then a marker byte (1: a session id follows, 0: none).
		/// </summary>
		public virtual void writeExternal(IDataOutput output) {
			output.writeInt(playerId);
			output.writeUTF(version == null ? string.Empty : version);
			if (sessionId != null) {
				output.writeByte(1);
				output.writeUTF(sessionId);
			} else {
				output.writeByte(0);
			}
		}

		public virtual void readExternal(IDataInput input) {
			playerId = input.readInt();
			version = input.readUTF();
			sessionId = flash.Object.AreEqual(input.readByte(), 1) ? input.readUTF() : null;
		}
	}
}
