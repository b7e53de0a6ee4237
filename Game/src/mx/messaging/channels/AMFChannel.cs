/*
 * AMF channel that pings by sending a command message through AMFCaller and builds remoting
 * messages tagged with its endpoint and AMFContext's DSId. A ping counts as connected only when a
 * response arrives and AMFContext.saveDsId accepts its acknowledgement; any exception is logged
 * and reported as not connected.
 */
using System;
using FluorineFx.IO;
using flash.net;
using flex.messaging.messages;
using RalroTix.Logging;
using mx.amf;
using com.alvoria.anno.communication;

namespace mx.messaging.channels
{
    public class AMFChannel : Channel
    {
        /// <summary>
        /// When set, this static replaces the uri passed to every channel constructed afterwards;
        /// channels built earlier keep theirs.
        /// </summary>
        public static string overwrittenUri = null;

        public AMFChannel(string endPoint, string uri)
        {
            this.endPoint = endPoint;
            this.uri = AMFChannel.overwrittenUri ?? uri;
        }

        public override bool ping()
        {
            try
            {
                var response = this.sendPingMessage();
                if (response != null)
                {
                    return AMFContext.saveDsId(response.getAckMsg());
                }
            }
            catch (Exception ex)
            {
                Log.xerror("RPC", "AMFChannel.ping({0}): {1}", this, ex);
            }
            return false;
        }


        AMFMessage sendPingMessage()
        {
            var msg = makePingMessage();
            // Each ping uses a new AMFCaller for this channel's uri and returns its response, or
            // null when none came back.
            return new AMFCaller(this.uri).send(msg);
        }
        static CommandMessage makePingMessage()
        {
            var msg = new CommandMessage()
            {
                operation = 5,
                messageId = AMFContext.makeNewMessageId(),
                body = new System.Collections.Hashtable(),
            };
            msg.SetHeader("DSMessagingVersion", "1");
            msg.SetHeader("DSId", "nil");
            return msg;
        }
        public override RemotingMessage makeRemotingMessage(string operation, object message)
        {
            var remoting = new RemotingMessage()
            {
                operation = operation,
                messageId = AMFContext.makeNewMessageId(),
                body = new object[] { message },
            };
            // Both headers are read when the message is built, so the DSId is whatever AMFContext
            // holds at that moment.
            remoting.SetHeader("DSEndpoint", this.endPoint);
            remoting.SetHeader("DSId", AMFContext.dsId);
            return remoting;
        }
    }
}
