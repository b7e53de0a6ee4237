/*
 * Maps a TriggerAction onto an ITriggerAble: advancing calls trigger, returning to the first
 * position calls reset, and a null target does nothing.
 */
namespace RalroTix.Util
{
    public static class TriggerExtensions
    {
        public static void executeTriggerAction(this ITriggerAble triggerAble, TriggerAction action)
        {
            if (triggerAble == null) {
                return;
            }

            // Any other action value falls through the switch with no effect.
            switch (action) {
                case TriggerAction.ADVANCE_TO_NEXT_POSITION:
                        triggerAble.trigger();
                    break;
                case TriggerAction.RETURN_TO_FIRST_POSITION:
                        triggerAble.reset();
                    break;
            }
        }
    }
}
