/*
 * Pairs an RPC call with an optional Responder and routes the outcome to it: applyResult stores
 * the event's result on the token before passing the event on, while applyFault only forwards.
 * Without a responder, both go to logNullResponder instead. addResponder copies the token's
 * current id into the responder, so setId must come first for the responder to carry it.
 */
using RalroTix;
using mx.rpc.events;

namespace mx.rpc
{
    public class AsyncToken
    {
        public object result;

        public AsyncToken(Responder responder = null)
        {
            this.mResponder = responder;
        }

        public string id
        {
            get { return this.mId; }
        }

        public void setId(string anId)
        {
            this.mId = anId; // do not change the mId owned by Responder
        }

        public bool hasResponder()
        {
            return this.mResponder != null;
        }
        public void addResponder(Responder responder)
        {
            this.mResponder = responder;
            // A null responder is accepted and clears any previous one.
            if (this.mResponder != null)
            {
                this.mResponder.setId(this.mId);
            }
        }
        public void applyResult(ResultEvent e)
        {
            // Stored even without a responder, so the result stays readable from the token.
            this.result = e.result;
            if (this.mResponder != null)
            {
                this.mResponder.result(e);
            }
            else
            {
                this.logNullResponder("applyResult");
            }

        }
        public void applyFault(FaultEvent e)
        {
            if (this.mResponder != null)
            {
                this.mResponder.fault(e);
            }
            else
            {
                this.logNullResponder("applyFault");
            }
        }
        void logNullResponder(string funcname)
        {
        }
        Responder mResponder;
        private string mId;

    }
}
