/*
 * Wraps a password reset answer. The response constructor keeps the parsed answer and lets
 * MobileAuthBase derive the result, and the error code constructor covers a failed request.
 */
using System.Xml.Serialization;

using RalroTix.Error;

using com.alvoria.anno.communication;

namespace AOT.Account
{
    //-------------------------------------------------------------------------
    public class MobileAuthResetPassword : MobileAuthBase
    {
        public MobileAuthResetPasswordResponse response;

        //---------------------------------------------------------------------
        public MobileAuthResetPassword(MobileAuthResetPasswordResponse serverResponse)
            : base(serverResponse)
        {
            response = serverResponse;
        }

        //---------------------------------------------------------------------
        public MobileAuthResetPassword(ErrorCode errorCode)
            : base(errorCode)
        {
        }
    }
}
