using com.alvoria.anno.communication;
using com.alvoria.anno.preloader;
using com.alvoria.anno.serverstate;
using flex.messaging.messages;
using FluorineFx.IO;
using RalroTix;

namespace mx.amf
{
    /// <summary>
    /// Posts one message to the channel's uri through RemoteCaller (envelope, POST and session
    /// cookie), carrying the session of AMFContext both ways. Blocks until the reply is read.
    /// </summary>
    public class AMFCaller
    {
        private readonly string mUri;

        public AMFCaller(string uri)
        {
            mUri = uri;
        }

        /// <summary>
        /// Throws when the server cannot be reached or its answer is no AMF message.
        /// </summary>
        public AMFMessage send(AsyncMessage message)
        {
            ConnectionManager connection = ConnectionManager.GetInstance();
            var context = new CommunicationContext(CustomPreloader.BIG_BROTHER_URL, connection.dsoAuthUser.toString(), connection.dsoAuthToken)
            {
                amfServerUrl = mUri,
                sessionId = AMFContext.sessionId
            };
            AMFMessage reply = new RemoteCaller(context).execute(message);
            AMFContext.saveSessionId(context.sessionId);
            return reply;
        }
    }
}
