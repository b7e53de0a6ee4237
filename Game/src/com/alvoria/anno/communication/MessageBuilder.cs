/*
 * Builds the outgoing Flex messages from the shared context. makeServerCall takes a snapshot of
 * the version, zone, island and credentials, makeInitialisationMessage carries the player and
 * session for the client connection, and makePingMessage asks the server for a DSId.
 * makeRemotingMessage wraps a payload for the "SMC" destination and stamps it with the DSId that
 * the ping stored. Every message gets a fresh GUID as its message id.
 */
using System;
using System.Collections;
using flex.messaging.messages;
using RalroTix;
using RalroTix.Logging;

namespace com.alvoria.anno.communication
{
    public class MessageBuilder
    {
        /// <summary>
        /// Constant version text sent in every initialisation message.
        /// </summary>
        private const string VERSION_INFO = "@LOCAL DEBUG VERSION@";
        private readonly CommunicationContext mContext;

        public MessageBuilder(CommunicationContext communicationContext)
        {
            mContext = communicationContext;
        }

        public ServerCallVO makeServerCall(COMMAND command, VODynamicType data)
        {
            // Read at call time, so each call carries the latest values held in the context.
            var ccVersion = mContext.ccVersion;
            var zoneId = mContext.zoneId;
            var islandId = mContext.currentIslandId;
            Log.xtrace(Logname.SERVER, "MessageBuilder.makeServerCall({0} ccVersion={1} zone={2} island={3})",
                command.name, ccVersion.toString(), zoneId.toString(), islandId.toString());
            return new ServerCallVO
            {
                ccVersion = ccVersion,
                currentIslandId = islandId,
                currentZoneId = zoneId,
                dsoAuthToken = mContext.authToken,
                dsoAuthUser = mContext.playerId,
                type = command,
                data = data,
            };
        }

        public ClientInitializationMessage makeInitialisationMessage()
        {
            var playerId = mContext.playerId;
            var session = mContext.authToken;
            Log.xdebug(Logname.SERVER, "MessageBuilder.makeInitialisationMessage(player={0} version={1})",
                playerId, VERSION_INFO);
            return new ClientInitializationMessage
            {
                version = VERSION_INFO,
                playerId = playerId,
                sessionId = session,
            };
        }

        public CommandMessage makePingMessage()
        {
            Log.xdebug(Logname.SERVER, "MessageBuilder.makePingMessage()");
            var message = new CommandMessage
            {
                operation = 5, // client ping
                messageId = makeNewMessageId(),
                body = new Hashtable(),
            };
            message.SetHeader("DSMessagingVersion", "1");
            // No DSId exists yet, so the literal "nil" is sent; the ping acknowledgement carries
            // the real one.
            message.SetHeader("DSId", "nil");
            return message;
        }
        
        public RemotingMessage makeRemotingMessage(string operation, object message)
        {
            var dsId = mContext.dsId;
            Log.xdebug(Logname.SERVER, "MessageBuilder.makeRemotingMessage({0} dsID={1} message={2})", operation, dsId, message);
            var remotingMessage = new RemotingMessage
            {
                source = "com.alvoria.anno.runtime.jobs.handler.AsyncEventHandler",
                operation = operation,
                destination = "SMC",
                messageId = makeNewMessageId(),
                body = new object[] { message },
            };
            remotingMessage.SetHeader("DSEndpoint", "SMC-Endpoint");
            // Null until a ping acknowledgement has supplied a DSId.
            remotingMessage.SetHeader("DSId", dsId);
            return remotingMessage;
        }

        private static string makeNewMessageId()
        {
            // "D" gives 32 hex digits in 8-4-4-4-12 groups separated by hyphens.
            return Guid.NewGuid().ToString("D");
        }
    }
}
