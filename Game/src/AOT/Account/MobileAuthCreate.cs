/*
 * Wraps a guest registration answer. One constructor keeps the parsed response and lets the base
 * derive the result, and the other records only an error code.
 */
using System.Xml.Serialization;

using RalroTix.Error;

using com.alvoria.anno.communication;

namespace AOT.Account {
public class MobileAuthCreate : MobileAuthBase
{
    public MobileAuthCreateResponse response;

    public MobileAuthCreate(MobileAuthCreateResponse serverResponse)
        : base(serverResponse)
    {
        response = serverResponse;
    }

    public MobileAuthCreate(ErrorCode errorCode)
        : base(errorCode)
    {
    }
}
}
