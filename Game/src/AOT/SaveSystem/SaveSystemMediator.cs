using System;

using AOT.Mediators;
using com.alvoria.anno.player;
using PureMVC.Interfaces;

namespace AOT.SaveSystem
{
    /// <summary>
    /// Keeps the savegame current: the savegame's description follows the player's data, the
    /// savegame is written when the app goes to the background or ends, and after the first load
    /// of a session a cloud savegame that differs from the device's is reported, so the player can
    /// choose.
    /// </summary>
    public class SaveSystemMediator : BaseMediator
    {
        public const string NAME = "SaveSystemMediator";

        private bool mCloudChecked;

        public SaveSystemMediator()
            : base("SAVEGAME_READY", "GlobalPlayerDataInitialized", "GlobalPlayerDataChanged", "APP_IN_BACKGROUND", "APP_ON_DESTROY")
        {
            name = NAME;
        }

        private SaveSystemProxy saveSystemProxy
        {
            get { return (SaveSystemProxy)retrieveProxy(SaveSystemProxy.NAME); }
        }

        public override void handleNotification(INotification n)
        {
            switch (n.name)
            {
                case "SAVEGAME_READY":
                    checkCloudSavegame();
                    break;
                case "GlobalPlayerDataInitialized":
                case "GlobalPlayerDataChanged":
                    var player = n.body as PlayerVO;
                    if (player != null)
                    {
                        describe(player);
                    }
                    break;
                case "APP_IN_BACKGROUND":
                case "APP_ON_DESTROY":
                    saveSystemProxy.save();
                    break;
            }
        }

        private void describe(PlayerVO player)
        {
            var description = saveSystemProxy.description;
            description.date = DateTime.Now;
            description.playerLevel = player.level;
            description.coins = (int)player.coins;
            description.people = HighscoreMediator.population();
            description.avatarname = player.name ?? string.Empty;
        }

        /// <summary>
        /// Once per session: the player is asked only when the cloud holds a savegame that was
        /// written at another time than the device's.
        /// </summary>
        private void checkCloudSavegame()
        {
            if (mCloudChecked)
            {
                return;
            }
            mCloudChecked = true;

            var proxy = saveSystemProxy;
            if (!proxy.isCloudAvailable)
            {
                return;
            }
            var cloud = proxy.getDescription(SaveSystemProxy.SaveSlot.CLOUD);
            var device = proxy.getDescription(SaveSystemProxy.SaveSlot.DEVICE);
            if (cloud != null && (device == null || cloud.date != device.date))
            {
                sendNotification("SAVEGAME_IS_DIFFENT_IN_CLOUD");
            }
        }
    }
}
