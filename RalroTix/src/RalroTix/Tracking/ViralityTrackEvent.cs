/*
 * Tracking event for a sharing action: collect takes a snapshot of the session number, sharing
 * count, sharing regularity and player level from an ITrackingService, and getCollection turns the
 * snapshot into string pairs for the event that eventId names.
 */
using System.Collections.Generic;
using RalroTix.Tracking;

namespace RalroTix.Tracking
{
    public class ViralityTrackEvent: ITrackEvent
    {

        public int sessionNumber;
        public double sharingCount;
        public TrackingTypes.SharingPlatform sharingPlatform;
        public double sharingRegularity;
        public TrackingTypes.SharingType sharingType;
        public double xp;

        public ViralityTrackEvent()
        {

        }

        public void collect(ITrackingService service)
        {
            sessionNumber=service.sessionNumber;
            sharingCount=service.viralitySharingCount;
            // Platform and sharing type are fixed values here rather than read from the service,
            // so every collected event reports the same pair.
            sharingPlatform=TrackingTypes.SharingPlatform.FACEBOOK;
            sharingRegularity=service.sharingRegularity;
            sharingType=TrackingTypes.SharingType.POSTONWALL;
            xp=service.playerLevel;
        }

        public Dictionary<string,string> getCollection()
        {
            return new Dictionary<string, string>
            {
                {"Session_nb",E.toString(sessionNumber)},
                {"Sharing_Count",E.toString(sharingCount)},
                {"Sharing_Platform",sharingPlatform.ToString()},
                {"Sharing_Regularity",E.toString(sharingRegularity)},
                {"Sharing_Type",sharingType.ToString()},
                {"XP",E.toString(xp)},
            };
        }

        public string eventId{
            get{
                return "14_VIRALITY";
            }
        }

        public bool isTimedEvent{
            get{
                return false;
            }
        }

        public override string ToString()
        {
            return string.Format("sessionNumber={0}, sharingCount={1}, sharingPlatform={2}, sharingRegularity={3}, sharingType={4}, xp={5}",sessionNumber, sharingCount, sharingPlatform, sharingRegularity, sharingType, xp);
        }

    }
}
