/*
 * Event type for RPC faults, cancelable by default, with create as the shorthand for a
 * non-bubbling, cancelable FAULT event.
 */
using flash;
using flash.events;

namespace mx.rpc.events
{
    public class FaultEvent : Event
    {
        public FaultEvent(string type, bool bubbles = false, bool cancelable = true)
            : base(type, bubbles, cancelable)
        {
        }

        public override Event clone()
        {
            // Unlike CloseEvent.clone, target is copied too, so the clone reports the same target,
            // currentTarget and phase.
            return new FaultEvent(this.type, this.bubbles, this.cancelable)
            {
                currentTarget = this.currentTarget,
                eventPhase = this.eventPhase,
                target = this.target,
            };
        }

        public const string FAULT = "fault";
        public static FaultEvent create()
        {
            return new FaultEvent(FaultEvent.FAULT, false, true);
        }
    }
}
