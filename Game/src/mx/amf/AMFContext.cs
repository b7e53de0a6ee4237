using System;
using flash.net;
using flex.messaging.messages;
using RalroTix;
using RalroTix.Logging;

namespace mx.amf
{
    /// <summary>
    /// State shared by every AMF call: the DSId the server gave on ping, the session cookie, and
    /// one worker queue per request mode, so long polls never hold up normal requests. Requests
    /// of one mode run one after the other, in the order scheduled.
    /// </summary>
    public static class AMFContext
    {
        private const string DS_ID_HEADER = "DSId";

        /// <summary>
        /// Fired when a reply carries a session cookie other than the one already held, i.e. the
        /// server no longer knows this client's session. Runs on the worker thread of the reply.
        /// </summary>
        public static Event sessionIdChanged;

        private static readonly object sLock = new object();
        private static AsyncTaskProcessor sNormalRequests;
        private static AsyncTaskProcessor sLongPollRequests;
        private static object sDsId;
        private static string sSessionId;

        /// <summary>
        /// Null until a ping was acknowledged with a DSId header.
        /// </summary>
        public static object dsId
        {
            get { return sDsId; }
        }

        /// <summary>
        /// The session cookie ("NAME=value") sent with each request; null before the first reply.
        /// </summary>
        public static string sessionId
        {
            get { lock (sLock) { return sSessionId; } }
        }

        public static string makeNewMessageId()
        {
            return Guid.NewGuid().ToString().ToUpperInvariant();
        }

        /// <summary>
        /// Keeps the DSId header of a ping acknowledgement; false when there is none.
        /// </summary>
        public static bool saveDsId(AcknowledgeMessage ack)
        {
            if (ack == null || !ack.HeaderExists(DS_ID_HEADER))
            {
                Log.xerror("RPC", "AMFContext.saveDsId({0}): MISSING_HEADER DSId", ack);
                return false;
            }
            sDsId = ack.GetHeader(DS_ID_HEADER);
            Log.xinfo("RPC", "AMFContext.saveDsId({0})", sDsId);
            return true;
        }

        /// <summary>
        /// Keeps the session part of a set-cookie header ("JSESSIONID=x; Path=/" keeps
        /// "JSESSIONID=x"). A reply without a cookie changes nothing; a different cookie after
        /// one was held fires sessionIdChanged.
        /// </summary>
        public static void saveSessionId(string cookie)
        {
            if (string.IsNullOrEmpty(cookie))
            {
                return;
            }
            string session = cookie.Split(';')[0];
            bool changed;
            lock (sLock)
            {
                changed = sSessionId != null && sSessionId != session;
                sSessionId = session;
            }
            if (changed)
            {
                Log.xwarn("RPC", "AMFContext.saveSessionId({0}): SESSION CHANGED", session);
                sessionIdChanged.fire();
            }
        }

        /// <summary>
        /// Forgets DSId and session, for a fresh login.
        /// </summary>
        public static void clearIds()
        {
            lock (sLock)
            {
                sDsId = null;
                sSessionId = null;
            }
        }

        /// <summary>
        /// Queues action on the worker of that mode.
        /// </summary>
        public static void scheduleRequest(RequestMode mode, Action action)
        {
            getProcessor(mode).add(action);
        }

        /// <summary>
        /// Runs work on the normal request worker, then runs then on the game loop in the first
        /// frame after work has finished (also when work threw).
        /// </summary>
        public static void execAsync(Action work, Action then)
        {
            URLEnvironment.execAsync(action => scheduleRequest(RequestMode.NORMAL, action), work, then);
        }

        /// <summary>
        /// Stops both workers; requests still queued are dropped.
        /// </summary>
        public static void stopTaskProcessing()
        {
            AsyncTaskProcessor normal;
            AsyncTaskProcessor longPoll;
            lock (sLock)
            {
                normal = sNormalRequests;
                longPoll = sLongPollRequests;
                sNormalRequests = null;
                sLongPollRequests = null;
            }
            if (normal != null)
            {
                normal.stop();
            }
            if (longPoll != null)
            {
                longPoll.stop();
            }
        }

        /// <summary>
        /// Drops the workers and their queues; the next request starts fresh ones.
        /// </summary>
        public static void resetTaskProcessing()
        {
            stopTaskProcessing();
        }

        private static AsyncTaskProcessor getProcessor(RequestMode mode)
        {
            lock (sLock)
            {
                if (mode == RequestMode.LONGPOLL)
                {
                    return sLongPollRequests ?? (sLongPollRequests = new AsyncTaskProcessor("AMF-LONGPOLL"));
                }
                return sNormalRequests ?? (sNormalRequests = new AsyncTaskProcessor("AMF-NORMAL"));
            }
        }
    }
}
