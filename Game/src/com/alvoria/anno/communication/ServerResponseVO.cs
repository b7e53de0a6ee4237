/*
 * AMF3 value object for server responses, registered under its remote alias; ToString shows its
 * type and eventId.
 */
using System;
using FluorineFx;
using FluorineFx.AMF3;

namespace com.alvoria.anno.communication
{
	[RemoteClass(alias="com.alvoria.anno.communication.ServerResponseVO")]
	public class ServerResponseVO : BaseServerResponseVO, IExternalizable {
		public ServerResponseVO() {
		}
		public override string ToString() {
			return String.Format("ServerResponseVO({0}, {1})", type, eventId);
		}
	}
}
