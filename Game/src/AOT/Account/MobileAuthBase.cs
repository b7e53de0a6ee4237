using System.Xml.Serialization;

using RalroTix.Error;

using com.alvoria.anno.communication;

namespace AOT.Account {
// MobileAuthBase

/**
	Alle MobileAuthServices geben jeweils einen MobileAuthResult zurueck,
	in en ggf der ServerError, oder das was in der MobileAuth.result properties
	existiert, enthalten ist.
	Damit keine NULL-Zugriffe auftreten.
*/
public class MobileAuthBase
{
	/// <summary>
	/// This is always set by both constructors, so callers can read it without a null check.
	/// </summary>
	public readonly MobileAuthResult result;

	/// <summary>
	/// Turns a server reply into OK or its error, so callers do not need to check the reply for
	/// null.
	/// </summary>
	public MobileAuthBase(MobileAuthBaseResponse response) {
		result=MobileAuthResult.okOrError(response);
	}
	
	public MobileAuthBase(ErrorCode errorCode) {
		result = MobileAuthResult.createResultNotOk(errorCode);
	}
}
}
