using flash;
using flash.events;

namespace mx.rpc.events
{
    /// <summary>
    /// Carries the answer of a remote call to its responder.
    /// </summary>
    public class ResultEvent : Event
    {
        public const string RESULT = "result";

        public readonly object result;

        public ResultEvent(string type, bool bubbles = false, bool cancelable = true, object result = null)
            : base(type, bubbles, cancelable)
        {
            this.result = result;
        }

        public override Event clone()
        {
            return new ResultEvent(this.type, this.bubbles, this.cancelable, this.result);
        }
    }
}
