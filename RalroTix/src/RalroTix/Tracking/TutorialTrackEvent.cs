/*
 * Tracking event that copies the session number and tutorial step from an ITrackingService in
 * collect and exposes them as a string dictionary under eventId, as an untimed event.
 */
using System.Collections.Generic;

namespace RalroTix.Tracking
{
    public class TutorialTrackEvent: ITrackEvent
    {

        public int sessionNumber;
        public double stepReached;

        public TutorialTrackEvent()
        {

        }

        /// <summary>
        /// collect must run before getCollection; otherwise both values are still zero.
        /// </summary>
        public void collect(ITrackingService service)
        {
            sessionNumber=service.sessionNumber;
            stepReached=service.tutorialStepReached;
        }

        public Dictionary<string,string> getCollection()
        {
            return new Dictionary<string, string>
            {
                {"Session_nb",E.toString(sessionNumber)},
                {"Step_reached",E.toString(stepReached)},
            };
        }

        public string eventId{
            get{
                return "21_TUTORIAL";
            }
        }

        public bool isTimedEvent{
            get{
                return false;
            }
        }

        public override string ToString()
        {
            // The percent sign is added only here, not in getCollection.
            return string.Format("sessionNumber={0}, stepReached={1}%",sessionNumber,stepReached);
        }
    }
}
