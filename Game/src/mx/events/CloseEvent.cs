/*
 * Event that carries an integer detail, which defaults to -1 when not given.
 */
using flash.events;

namespace mx.events
{
    public class CloseEvent : Event
    {
        public int detail;

        public CloseEvent(string type, bool bubbles = false, bool cancelable = false, int detail = -1)
            : base(type, bubbles, cancelable)
        {
            this.detail = detail;
        }

        public override Event clone()
        {
            // The constructor receives -1 and the initializer then copies this.detail, so the
            // clone keeps the original detail along with currentTarget and eventPhase.
            return new CloseEvent(this.type, this.bubbles, this.cancelable, detail : -1)
            {
                currentTarget = this.currentTarget,
                eventPhase = this.eventPhase,
                detail = this.detail,
            };
        }
    }
}
