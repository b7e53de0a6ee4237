/*
 * Base channel holding an endpoint and URI; ping and makeRemotingMessage report false and null
 * unless a subclass overrides them.
 */
using flex.messaging.messages;

namespace mx.messaging
{
    public class Channel
    {
        public string endPoint;
        public string uri;

        public virtual bool ping()
        {
            return false;
        }
        public virtual RemotingMessage makeRemotingMessage(string operation, object message)
        {
            return null;
        }

        public string toString()
        {
            return this.ToString();
        }
        public override string ToString()
        {
            // Gives uri:endPoint, and a null field becomes an empty part around the colon.
            return string.Format("{0}:{1}", uri, endPoint);
        }
    }
}
