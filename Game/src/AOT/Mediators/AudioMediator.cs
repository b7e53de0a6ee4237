/*
 * Turns game notifications into sound effects. handleNotification maps each subscribed
 * notification name to a sound name and plays it through AudioController unless muting is on.
 * MUTE_AUDIO only changes the mute flag and plays nothing, and PLAY_SFX lets a sender name the
 * sound directly in the body.
 */
using com.alvoria.anno.building;
using PureMVC.Interfaces;
using RalroTix;

namespace AOT.Mediators
{
    public class AudioMediator : BaseMediator
    {
        public const string NAME ="AudioMediator";
        /// <summary>
        /// Set only by a MUTE_AUDIO notification with a bool body; while it is true every computed
        /// sound is dropped.
        /// </summary>
        private bool mMute = false;
        
        public AudioMediator()
            : base("PlacedTemporaryBuilding", "PlacedStreet",
                   "ErasedBuilding", "ErasedStreet", "ItemApplied",
                   "itemPurchased", "QuestNew", "QuestFailed",
                   "QuestWon", "CHAT_WHISPERED", "Buildingupgraded", "NOTIFICATION_ADDED", 
                   "MUTE_AUDIO", "PLAY_SFX")
        {
            name = NAME;
        }

        public override void handleNotification(INotification n)
        {
            // Stays empty for MUTE_AUDIO and for unmatched names, and the final check treats empty
            // as nothing to play.
            string soundName = string.Empty;
            switch (n.name)
            {
                case "MUTE_AUDIO":
                    if (n.body is bool)
                    {
                        mMute = (bool)n.body;
                    }
                    break;
                case "PlacedTemporaryBuilding":
                    var placedBuilding = n.body as BuildingType;
                    soundName = placedBuilding == BuildingType.Field ? "placed_field" : "placed_building";
                    break;
                case "PlacedStreet":
                    soundName = "placed_field";
                    break;
                case "ErasedBuilding":
                    soundName = "demolish_building";
                    break;
                case "ErasedStreet":
                    soundName = "demolish_field";
                    break;
                case "NOTIFICATION_ADDED":
                    soundName = "adduinotification";
                    break;
                case "ItemApplied":
                case "itemPurchased":
                case "QuestNew":
                case "QuestFailed":
                case "QuestWon":
                case "CHAT_WHISPERED":
                case "Buildingupgraded":
                    // These sounds are named after the notification itself in lower case, e.g.
                    // QuestWon plays questwon.
                    soundName = n.name.ToLowerInvariant();
                    break;
                case "PLAY_SFX":
                    // The body's text is lower-cased the same way, so a body of Click plays click.
                    soundName = n.body.ToString().ToLowerInvariant();
                    break;
            }

            if(!E.isNullOrEmpty(soundName) && !mMute)
            {
                AudioController.Play(soundName);
            }
        }
    }
}
