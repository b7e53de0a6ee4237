using System;
using flash.net;
using flex.messaging.messages;
using FluorineFx.IO;
using mx.amf;
using mx.messaging;
using mx.rpc.events;
using RalroTix.Logging;

namespace mx.rpc.remoting
{
    /// <summary>
    /// Calls operations of a server-side service over its channel set. Each call returns an
    /// AsyncToken at once; the request runs on the AMFContext worker of its mode, and the token's
    /// responder gets the result or the fault on the game loop in a later frame.
    /// </summary>
    public class RemoteObject
    {
        /// <summary>
        /// The argument of the latest call of any RemoteObject, for progress texts.
        /// </summary>
        public static object lastMessage;

        public ChannelSet channelSet;
        public string destination;
        public string source;

        public AsyncToken authenticate(object message, Responder responder = null)
        {
            return this.invoke("authenticate", message, responder, RequestMode.NORMAL);
        }

        public AsyncToken clientConnected(object message, Responder responder = null)
        {
            return this.invoke("clientConnected", message, responder, RequestMode.NORMAL);
        }

        public AsyncToken executeServerCall(object message, Responder responder = null)
        {
            return this.invoke("executeServerCall", message, responder, RequestMode.NORMAL);
        }

        /// <summary>
        /// Runs on the long-poll worker, so a waiting poll does not hold up other calls.
        /// </summary>
        public AsyncToken executeLongPolling(object message, Responder responder = null)
        {
            return this.invoke("executeLongPolling", message, responder, RequestMode.LONGPOLL);
        }

        private AsyncToken invoke(string operation, object message, Responder responder, RequestMode mode)
        {
            lastMessage = message;
            AsyncToken token = new AsyncToken(responder);
            ChannelSet channels = this.channelSet;
            object[] reply = { null };
            URLEnvironment.execAsync(action => AMFContext.scheduleRequest(mode, action), () =>
            {
                try
                {
                    reply[0] = this.send(channels, operation, message);
                }
                catch (Exception ex)
                {
                    Log.xerror("RPC", "RemoteObject.{0}({1}): {2}", operation, this.destination, ex);
                    reply[0] = ex;
                }
            }, () => deliver(token, reply[0]));
            return token;
        }

        /// <summary>
        /// Returns the acknowledge message of the reply, or the error message / exception that
        /// stands for a fault.
        /// </summary>
        private object send(ChannelSet channels, string operation, object message)
        {
            channels.pingOnce();
            RemotingMessage remoting = channels.makeRemotingMessage(operation, message);
            remoting.destination = this.destination;
            remoting.source = this.source;
            AMFMessage response = new AMFCaller(channels.uri).send(remoting);
            return response.BodyCount > 0 ? response.GetBodyAt(0).Content : null;
        }

        private static void deliver(AsyncToken token, object reply)
        {
            ErrorMessage error = reply as ErrorMessage;
            AcknowledgeMessage ack = reply as AcknowledgeMessage;
            if (error == null && ack != null)
            {
                token.applyResult(new ResultEvent(ResultEvent.RESULT, false, true, ack.body));
                return;
            }
            string fault = error != null ? error.faultCode + ": " + error.faultString
                : reply is Exception ? ((Exception)reply).Message
                : "unexpected reply " + reply;
            Log.xwarn("RPC", "RemoteObject.deliver(): FAULT {0}", fault);
            token.applyFault(new FaultEvent(FaultEvent.FAULT, false, true));
        }
    }
}
