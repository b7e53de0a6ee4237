/*
 * Wraps a result handler and a fault handler and calls the matching one for each RPC outcome
 * through E.call. Any exception from logging or handling is caught and logged with the responder's
 * id, so it does not reach the caller, such as AsyncToken. Faults are logged as warnings before
 * their handler runs.
 */
using System;
using mx.rpc.events;
using flex.messaging.messages;
using RalroTix;
using RalroTix.Logging;
using flash;

namespace mx.rpc
{
    public class Responder
    {
        public Responder(Action<ResultEvent> resultHandler, Action<FaultEvent> faultHandler)
        {
            mResultHandler = resultHandler;
            mFaultHandler = faultHandler;
        }

        /// <summary>
        /// Usually set by AsyncToken.addResponder; the id only tags log lines and ToString output.
        /// </summary>
        public void setId(string id)
        {
            mId = id;
        }

        public void result(ResultEvent e)
        {
            try
            {
                this.logResult(e);
                E.call(this.mResultHandler, e);
            }
            catch (Exception ex)
            {
                this.logResultError(ex);
            }
        }
        public void fault(FaultEvent e)
        {
            try
            {
                this.logFault(e);
                E.call(this.mFaultHandler, e);
            }
            catch (Exception ex)
            {
                this.logFaultError(ex);
            }
        }
        void logResult(ResultEvent e)
        {
        }
        void logFault(FaultEvent e)
        {
            Log.xwarn("RPC", "[{0}] Responder.fault({1})", this.mId, e);
        }

        void logResultError(Exception ex)
        {
            Log.xerror("RPC", "[{0}] Responder.result(): {1}", mId, ex);
        }
        void logFaultError(Exception ex)
        {
            Log.xerror("RPC", "[{0}] Responder.fault(): {1}", mId, ex);
        }

        public string toString()
        {
            return this.ToString();
        }
        public override string ToString()
        {
            // Shows the id and both handlers as text through E.toString, as used in the log
            // messages above.
            return string.Format("{0}, {1}, {2}", mId, E.toString(mResultHandler), E.toString(mFaultHandler));
        }

        readonly Action<ResultEvent> mResultHandler;
        readonly Action<FaultEvent> mFaultHandler;
        private string mId;
    }
}
