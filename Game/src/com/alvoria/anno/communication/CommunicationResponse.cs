/*
 * Wraps an AMF reply as its acknowledgement and, when that object is an ErrorMessage, the same
 * object as errorMsg, so isError is true only for error replies. serverResponse casts the body and
 * throws InvalidCastException on any other type.
 */
using flex.messaging.messages;
using FluorineFx.IO;

namespace com.alvoria.anno.communication
{
    public struct CommunicationResponse
    {
        public readonly AcknowledgeMessage ackMsg;
        public readonly ErrorMessage errorMsg;

        public CommunicationResponse(AMFMessage msg)
        {
            ackMsg = msg.getAckMsg();
            errorMsg = ackMsg as ErrorMessage;
        }

        public bool isError()
        {
            return errorMsg != null;
        }

        public ServerResponseVO serverResponse
        {
            get { return (ServerResponseVO)body; }
        }

        public object body
        {
            get { return ackMsg.body; }
        }
    }
}
