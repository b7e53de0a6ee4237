using System.IO;
using flex.messaging.messages;
using FluorineFx.IO;
using RalroTix.Http;
using RalroTix.Logging;

namespace mx.amf
{
    /// <summary>
    /// Posts one message in an AMF3 envelope to the channel's uri and reads the reply, carrying
    /// the session cookie of AMFContext both ways. Blocks until the reply is read.
    /// </summary>
    public class AMFCaller
    {
        private const ushort AMF_VERSION = 3;
        private static int sResponseId;

        private readonly string mUri;

        public AMFCaller(string uri)
        {
            mUri = uri;
        }

        /// <summary>
        /// Throws when the server cannot be reached or answers with an error status.
        /// </summary>
        public AMFMessage send(AbstractMessage message)
        {
            string responseId = "/" + System.Threading.Interlocked.Increment(ref sResponseId);
            AMFMessage request = new AMFMessage(AMF_VERSION);
            request.AddBody(new AMFBody(null, responseId, new object[] { message }));

            byte[] body;
            using (MemoryStream stream = new MemoryStream())
            {
                using (AMFSerializer serializer = new AMFSerializer(stream))
                {
                    serializer.WriteMessage(request);
                }
                body = stream.ToArray();
            }

            HttpRequest http = HttpVerbs.makeRequest(HttpVerb.POST, mUri, body);
            http.addAmfHeader();
            http.setCookie(AMFContext.sessionId);
            Log.xtrace("RPC", "AMFCaller.send({0} {1} bytes)", responseId, body.Length);
            http.scream(-1);
            AMFContext.saveSessionId(http.response.cookie);

            using (Stream stream = http.response.stream)
            using (AMFDeserializer deserializer = new AMFDeserializer(stream))
            {
                return deserializer.ReadAMFMessage();
            }
        }
    }
}
