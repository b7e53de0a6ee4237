/*
 * Returns the content of the message's first body as an AcknowledgeMessage, or null when it is of
 * another type.
 */
namespace com.alvoria.anno.communication
{
    public static class CommunicationExtensions
    {
        public static flex.messaging.messages.AcknowledgeMessage getAckMsg(this FluorineFx.IO.AMFMessage msg)
        {
            return msg.GetBodyAt(0).Content as flex.messaging.messages.AcknowledgeMessage;
        }
    }
}
