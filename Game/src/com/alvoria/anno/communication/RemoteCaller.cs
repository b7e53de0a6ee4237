/*
 * Performs one blocking AMF3 round-trip. It takes the next response id from the context and wraps
 * the message as the single body of an AMF3 envelope. That envelope is serialized into the
 * thread's request buffer through AmfPostRequest, posted, and the reply stream is deserialized
 * into an AMFMessage. HTTP failures propagate to the caller.
 */
using System.IO;
using flex.messaging.messages;
using FluorineFx.IO;
using RalroTix;
using RalroTix.Logging;

namespace com.alvoria.anno.communication
{
    public class RemoteCaller
    {
        private const ushort AMF_VERSION = 3;
        private readonly CommunicationContext mContext;

        public RemoteCaller(CommunicationContext serverCommunicationContext)
        {
            mContext = serverCommunicationContext;
        }

        public AMFMessage execute(AsyncMessage asyncMessage)
        {
            // Unique within this context ("/1", "/2", ...), and used as the response URI of the
            // AMF body.
            var responseId = mContext.getNextResponseId();
            Log.xdebug(Logname.SERVER, "RemoteCaller.execute({0} dest={1})", 
                responseId, asyncMessage.destination);
            var amfMsg = makeAmfMessage(asyncMessage, responseId);
            var stream = send(amfMsg);
            return deserialize(stream);
        }

        public AMFMessage makeAmfMessage(AsyncMessage asyncMessage, string responseId)
        {
            Log.xtrace(Logname.SERVER, "RemoteCaller.makeAmfMessage({0})", responseId);
            var msg = new AMFMessage(AMF_VERSION);
            // No target URI; the body content is a one-element array holding the message.
            msg.AddBody(new AMFBody(null, responseId, new[] { asyncMessage }));
            return msg;
        }

        private Stream send(AMFMessage msg)
        {
            // A new request object per call, but the byte buffer is shared per thread, so
            // serializing and sending finish here before the next call on this thread can reuse
            // it.
            var request = new AmfPostRequest(mContext);
            serialize(msg, request.getRequestStream());
            return request.getResponseStream();
        }

        public void serialize(AMFMessage msg, Stream stream)
        {
            // The request stream stays open: the request reads the bytes from it when it is sent,
            // and its buffer is reused by the next request of the thread.
            Log.xtrace(Logname.SERVER, "RemoteCaller.beginSerialize(version={0} bodycount={1})", 
                msg.Version.toString(), msg.BodyCount.toString());
            using (var ser = new AMFSerializer(stream))
            {
                ser.WriteMessage(msg);
            }
            Log.xtrace(Logname.SERVER, "RemoteCaller.endSerialize({0})", stream);
        }

        public AMFMessage deserialize(Stream stream)
        {
            // The reply stream is disposed once read, including when deserialization throws.
            using (stream)
            {
                using (var ser = new AMFDeserializer(stream))
                {
                    Log.xtrace(Logname.SERVER, "RemoteCaller.beginDeserialize({0})", stream);
                    var msg = ser.ReadAMFMessage();
                    Log.xtrace(Logname.SERVER, "RemoteCaller.endDeserialize(version={0} bodycount={1})", 
                        msg.Version.toString(), msg.BodyCount.toString());
                    return msg;
                }
            }
        }
    }
}
