/*
 * Drives one player's server session by combining the authenticator, message builder and remote
 * caller around a single shared context. connect runs the handshake: clear the session,
 * authenticate, enter the zone to get the AMF URL, fetch the crossdomain file, ping to learn the
 * DSId, then announce the client. login adds entering the world and starting the zone data load.
 * Each AMF step builds a message, sends it synchronously, wraps the reply and either logs a fault
 * or handles the result. Fault replies are only logged, so a sequence continues past them, whereas
 * HTTP failures throw and stop it.
 */
using System.Threading;
using com.alvoria.anno.zone;
using flex.messaging.messages;
using FluorineFx.IO;
using RalroTix;
using RalroTix.Logging;
using RalroTix.Resources;

namespace com.alvoria.anno.communication
{
    public class Communicator
    {
        /// <summary>
        /// The header the ping acknowledgement carries; MessageBuilder writes the same literal into
        /// outgoing messages.
        /// </summary>
        private const string DS_ID_HEADER = "DSId";

        private readonly CommunicationContext mContext;
        private readonly Authenticator mAuthenticator;
        private readonly RemoteCaller mCaller;
        private readonly MessageBuilder mBuilder;
        /// <summary>
        /// Set only by onStartGetZoneData; it stays 0 until then, so waitForRetry does not wait.
        /// </summary>
        private int mRetryInSecs;

        public Communicator(string bigBrotherUrl, string authUser, string authToken) :
            this(new CommunicationContext(bigBrotherUrl, authUser, authToken))
        {
        }

        /// <summary>
        /// All three helpers get the same context object, so values one stores, such as
        /// amfServerUrl or dsId, are seen by the others.
        /// </summary>
        public Communicator(CommunicationContext communicationContext)
        {
            mContext = communicationContext;
            mAuthenticator = new Authenticator(mContext);
            mCaller = new RemoteCaller(mContext);
            mBuilder = new MessageBuilder(mContext);
        }

        public CommunicationContext context
        {
            get { return mContext; }
        }

        public static Communicator createFromDefinitionsXml()
        {
            var definitions = Definitions.instance;
            var bigBrotherUrl = definitions.annoServer;
            // The user id depends on the configured authentication method; see selectUser.
            var authUser = ConnectionParameters.selectUser(definitions);
            var authToken = definitions.annoAuthToken;
            return new Communicator(bigBrotherUrl, authUser, authToken);
        }

        public void connect()
        {
            Log.xinfo(Logname.SERVER, "Communicator.connect({0})", mContext);
            // Without this the first AMF request would send an old session cookie; the new one is
            // saved from the next AMF reply.
            clearSessionId();
            authenticate();
            // Must come before getCrossDomainXml and ping, which both need the amfServerUrl this
            // step stores.
            enterZone();
            getCrossDomainXml();
            // Must come before connectClient: the DSId it stores goes into the headers of every
            // remoting message.
            ping();
            connectClient();
        }

        public void login()
        {
            Log.xinfo(Logname.SERVER, "Communicator.login({0})", mContext);
            clearSessionId();
            authenticate();
            enterZone();
            getCrossDomainXml();
            ping();
            connectClient();
            enterWorld();
            // Only starts the zone data load and records the retry delay; getZoneData fetches the
            // result.
            startGetZoneData();
        }

        private void clearSessionId()
        {
            mContext.sessionId = null;
        }

        public void waitForRetry()
        {
            Log.xdebug(Logname.SERVER, "Communicator.waitForRetry({0} secs)", mRetryInSecs.toString());
            // by using all of Threading I avoid a dependency on UnityEngine.dll
            Thread.Sleep(mRetryInSecs * 1000); // takes millis
        }

        public void authenticate()
        {
            mAuthenticator.authenticate();
        }

        public void enterZone()
        {
            mAuthenticator.enterZone();
        }

        public void getCrossDomainXml()
        {
            mAuthenticator.getCrossDomainXml();
        }

        public void ping()
        {
            var response = executePing();
            if (response.isError())
            {
                logError("ping", response);
            }
            else
            {
                onPing(response);
            }
        }

        private CommunicationResponse executePing()
        {
            var msg = mBuilder.makePingMessage();
            return call(msg);
        }

        private void onPing(CommunicationResponse response)
        {
            var ack = response.ackMsg;
            // When the header is missing, dsId keeps its old value, null on a first connection.
            if (ack.HeaderExists(DS_ID_HEADER))
            {
                mContext.dsId = ack.GetHeader(DS_ID_HEADER);
                Log.xinfo(Logname.SERVER, "Communicator.onPing(dsId={0})", mContext.dsId);
            }
            else
            {
                Log.xerror(Logname.SERVER, "Communicator.onPing(): MISSING_HEADER DSId");
            }
        }

        public void connectClient()
        {
            var response = executeConnectClient();
            if (response.isError())
            {
                logError("connectClient", response);
            }
            else
            {
                onConnectClient(response);
            }
        }

        private CommunicationResponse executeConnectClient()
        {
            var initMsg = mBuilder.makeInitialisationMessage();
            var remoteMsg = mBuilder.makeRemotingMessage("clientConnected", initMsg);
            return call(remoteMsg);
        }

        private void onConnectClient(CommunicationResponse response)
        {
            // Success needs both the right body type and its success flag.
            var initResponse = response.body as ClientInitializationResponse;
            if (initResponse != null && initResponse.success)
            {
                Log.xinfo(Logname.SERVER, "Communicator.onConnectClient({0})", initResponse);
            }
            else
            {
                Log.xerror(Logname.SERVER, "Communicator.onConnectClient(FAILED): {0}", response.body);
                // The failure branch assumes the body is a ServerResponseVO whose data is a
                // ServerActionResultVO; other types make these casts throw InvalidCastException.
                var serverResponse = response.serverResponse;
                var actionResult = (ServerActionResultVO) serverResponse.data;
                Log.xtrace(Logname.SERVER, "Communicator.onConnectClient({0})", actionResult);
            }
        }

        public void enterWorld()
        {
            var response = executeServerCall(COMMAND.ENTERING_WORLD);
            if (response.isError())
            {
                logError("enterWorld", response);
            }
            else
            {
                onEnterWorld(response);
            }
        }

        private void onEnterWorld(CommunicationResponse response)
        {
            var serverResponse = response.serverResponse;
            var enterWorldVO = serverResponse.data as EnterWorldVO;
            var actionResult = serverResponse.data as ServerActionResultVO;
            // A reply with neither type is accepted without any log.
            if (enterWorldVO != null)
            {
                Log.xinfo(Logname.SERVER, "Communicator.onEnterWorld()");
            }
            else if (actionResult != null)
            {
                Log.xerror(Logname.SERVER, "Communicator.onEnterWorld({0})", actionResult);
            }
        }

        public void startGetZoneData()
        {
            var response = executeServerCall(COMMAND.GET_ZONE_DATA);
            if (response.isError())
            {
                logError("startGetZoneData", response);
            }
            else
            {
                onStartGetZoneData(response);
            }
        }

        private void onStartGetZoneData(CommunicationResponse response)
        {
            var serverResponse = response.serverResponse;
            // ZoneInitializationOngoing means the server is still preparing the zone; its delay is
            // kept for waitForRetry. In the other case mRetryInSecs keeps its previous value.
            var getZoneDataStatus = serverResponse.data as ZoneInitializationOngoing;
            if (getZoneDataStatus != null)
            {
                mRetryInSecs = getZoneDataStatus.retryInSecs;
                Log.xinfo(Logname.SERVER, "Communicator.onStartGetZoneData(ONGOING, retrySecs={0})",
                    mRetryInSecs.toString());
            }
            else // if other data has arrived
            {
                Log.xinfo(Logname.SERVER, "Communicator.onStartGetZoneData(ALREADY DONE)");
            }
        }

        public void getZoneData()
        {
            // Same command as startGetZoneData, but here the reply is read as an action result
            // carrying an update message.
            var response = executeServerCall(COMMAND.GET_ZONE_DATA);
            if (response.isError())
            {
                logError("getZoneData", response);
            }
            else
            {
                onGetZoneData(response);
            }
        }

        private void onGetZoneData(CommunicationResponse response)
        {
            var serverResponse = response.serverResponse;
            var actionResult = serverResponse.data as ServerActionResultVO;
            if (actionResult != null)
            {
                var updateMessage = actionResult.updateMessage;
                Log.xinfo(Logname.SERVER, "Communicator.onGetZoneData({0})", updateMessage);
                tryUpdateCcVersion(updateMessage);
            }
            else // if other data has arrived
            {
                Log.xerror(Logname.SERVER, "Communicator.onGetZoneData(FAILED)");
            }
        }

        public void getUpdates()
        {
            // Same server call shape as the other commands, sent under the long-polling operation
            // name.
            var response = executeLongPolling(COMMAND.ANNO_GET_UPDATES);
            if (response.isError())
            {
                logError("getUpdates", response);
            }
            else
            {
                onGetUpdates(response);
            }
        }

        private void onGetUpdates(CommunicationResponse response)
        {
            var serverResponse = response.serverResponse;
            var updates = serverResponse.data as LongPollingUpdateVO;
            if (updates != null)
            {
                Log.xdebug(Logname.SERVER, "Communicator.onGetUpdates({0})", updates.responses.wrapToString());
                // Handles every response in the batch in order; only action results can raise the
                // ccVersion.
                foreach (var result in updates.responses)
                {
                    handleLongPollActionResult(result);
                }
            }
            else // if other data has arrived
            {
                Log.xerror(Logname.SERVER, "Communicator.onGetUpdates(FAILED)");
            }
        }

        private void handleLongPollActionResult(ServerResponseVO serverResponse)
        {
            var actionResult = serverResponse.data as ServerActionResultVO;
            if (actionResult != null)
            {
                tryUpdateCcVersion(actionResult.updateMessage);
            }
        }

        private void tryUpdateCcVersion(ComponentControllerUpdateMessage updateMessage)
        {
            if (updateMessage == null)
            {
                return;
            }
            var ccVersion = updateMessage.ccVersion;
            // The version only moves up: with the context at 7, an update of 5 or 7 is ignored and
            // 9 is stored.
            if (ccVersion <= mContext.ccVersion)
            {
                return;
            }
            mContext.ccVersion = ccVersion;
            Log.xdebug(Logname.SERVER, "Communicator.updateCCVersion({0})", ccVersion.toString());
        }

        private CommunicationResponse executeServerCall(COMMAND command, VODynamicType data = null)
        {
            return execute("executeServerCall", command, data);
        }

        private CommunicationResponse executeLongPolling(COMMAND command, VODynamicType data = null)
        {
            return execute("executeLongPolling", command, data);
        }

        private CommunicationResponse execute(string operation, COMMAND command, VODynamicType data)
        {
            // makeServerCall reads ccVersion, zone and island from the context at this moment, so
            // a version raised by one reply is sent with the next call.
            var message = mBuilder.makeServerCall(command, data);
            var remotingMessage = mBuilder.makeRemotingMessage(operation, message);
            return call(remotingMessage);
        }

        private CommunicationResponse call(AsyncMessage requestMsg)
        {
            // Blocks until the HTTP reply is read; transport failures propagate as exceptions.
            AMFMessage responseMsg = mCaller.execute(requestMsg);
            return new CommunicationResponse(responseMsg);
        }

        private void logError(string funcname, CommunicationResponse response)
        {
            // Called only after isError returned true, so errorMsg is not null here.
            var errorMsg = response.errorMsg;
            Log.xerror(Logname.SERVER, "Communicator.{0}({1}, {2}, {3})",
                funcname, errorMsg.faultCode, errorMsg.faultDetail, errorMsg.faultString);
        }
    }
}
