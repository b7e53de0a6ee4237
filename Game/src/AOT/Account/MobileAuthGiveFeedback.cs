/*
 * Wraps a feedback answer. The response constructor keeps the parsed answer and lets
 * MobileAuthBase derive the result from it. The error code constructor is used when the request
 * failed.
 */
using System.Xml.Serialization;

using RalroTix.Error;

using com.alvoria.anno.communication;

namespace AOT.Account
{
    //-------------------------------------------------------------------------
    public class MobileAuthGiveFeedback : MobileAuthBase
    {
        public MobileAuthGiveFeedbackResponse response;

        //---------------------------------------------------------------------
        public MobileAuthGiveFeedback(MobileAuthGiveFeedbackResponse serverResponse)
            : base(serverResponse)
        {
            response = serverResponse;
        }

        //---------------------------------------------------------------------
        public MobileAuthGiveFeedback(ErrorCode errorCode)
            : base(errorCode)
        {
        }
    }
}
