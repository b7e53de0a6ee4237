/*
 * Holds a single channel and forwards pings and message building to it; addChannel replaces any
 * earlier channel rather than adding to a set. pingOnce stores the ping result in mIsConnected, so
 * after one successful ping later calls do nothing, while a failed ping leaves it false and the
 * next call tries again.
 */
using flex.messaging.messages;
using RalroTix.Logging;

namespace mx.messaging
{
    public class ChannelSet
    {

        public string uri
        {
            // Reads through channel, so a channel must be added first.
            get { return this.channel.uri; }
        }

        public Channel channel;

        public void addChannel(Channel c)
        {
            this.channel = c;
        }

        public void pingOnce()
        {
            if (this.mIsConnected)
            {
                return;
            }
            if (this.channel == null)
            {
                Log.xerror("RPC", "ChannelSet.pingOnce(): NULL CHANNEL");
                return;
            }
            Log.xdebug("RPC", "ChannelSet.pingOnce()");
            this.mIsConnected = this.channel.ping();
        }
        public RemotingMessage makeRemotingMessage(string operation, object message)
        {
            if (this.channel != null)
            {
                return this.channel.makeRemotingMessage(operation, message);
            }
            return null;
        }
        public string toString()
        {
            return this.ToString();
        }
        public override string ToString()
        {
            return this.channel != null ? this.channel.ToString() : "<NO CHANNEL>";
        }

        bool mIsConnected;
    }
}
