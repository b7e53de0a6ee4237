/*
 * Posts an AMF request to the AMF server URL held in the shared context and returns the reply
 * stream. A caller first takes the stream from getRequestStream and writes the serialized message
 * into it. It then calls getResponseStream, which builds a POST from the buffered bytes, sends it,
 * stores the returned session cookie in the context and hands back the body. The buffer belongs to
 * the thread and is reset on each getRequestStream, so a later request on the same thread
 * overwrites earlier bytes.
 */
using System.IO;
using RalroTix;
using RalroTix.Http;
using RalroTix.Logging;
using RalroTix.Streams;

namespace com.alvoria.anno.communication
{
    public struct AmfPostRequest
    {
        private const int STREAM_CAPACITY = 4000;
        /// <summary>
        /// One buffer per thread, created lazily in makeBufferStream, because an inline initializer
        /// on a ThreadStatic field would run for one thread only.
        /// </summary>
        [System.ThreadStatic] private static BufferStream sBufferStream;

        private readonly CommunicationContext mContext;
        private BufferStream mStream;

        public AmfPostRequest(CommunicationContext context)
        {
            mContext = context;
            mStream = null;
        }

        private static BufferStream makeBufferStream()
        {
            return sBufferStream ?? (sBufferStream = new BufferStream(STREAM_CAPACITY));
        }

        public Stream getRequestStream()
        {
            mStream = makeBufferStream();
            // Clears whatever the previous request on this thread left in the shared buffer.
            mStream.reset();
            return mStream;
        }

        public Stream getResponseStream()
        {
            var request = buildRequest();
            // Sends with no time limit, as send does, and throws the send's error or the failed
            // status, so no cookie or body is read from a failed request.
            request.scream(-1);
            saveSessionId(request);
            return getResponseStream(request);
        }

        private HttpRequest buildRequest()
        {
            // Reads mStream, so getRequestStream must have been called first, or mStream is still
            // null.
            var data = mStream.toBuffer();
            Log.xtrace(Logname.SERVER, "AmfPostRequest.buildRequest({0} bytes)", E.toString(data.count));
            var request = HttpVerbs.makeRequest(HttpVerb.POST, mContext.amfServerUrl, data);
            request.addAmfHeader();
            // Sends the session id saved from the previous reply; the next line stores the new
            // one.
            request.setCookie(mContext.sessionId);
            return request;
        }

        private void saveSessionId(HttpRequest request)
        {
            var cookie = request.response.cookie;
            mContext.saveSessionId(cookie);
        }

        private static Stream getResponseStream(HttpRequest request)
        {
            var stream = request.response.stream;
            Log.xtrace(Logname.SERVER, "AmfPostRequest.getResponseStream({0} bytes)", stream.Length);
            return stream;
        }
    }
}
