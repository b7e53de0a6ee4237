/*
 * AMF3 value object for server calls, registered under its remote alias; ToString delegates to
 * toString.
 */
using FluorineFx;
using FluorineFx.AMF3;

namespace com.alvoria.anno.communication
{
	[RemoteClass(alias="com.alvoria.anno.communication.ServerCallVO")]
	public class ServerCallVO : BaseServerCallVO, IExternalizable {
		public ServerCallVO() {
		}
		public override string ToString() {
			return toString();
		}
	}
}
