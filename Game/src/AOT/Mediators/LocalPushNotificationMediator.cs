/*
 * Schedules device-local push notifications for timed game tasks and keeps a persisted list of
 * them. Each start notification builds a LocalPushInformation (start time plus duration) for its
 * task kind and adds it to the list. It then schedules a device notification with localized text
 * for the time left and saves the whole list as strings in device data. Cancel and sector-status
 * notifications remove the matching entry, cancel every device notification and reschedule only
 * entries still in the future. The saved list is read back on SAVEGAME_READY, and teardown cancels
 * device notifications without touching the list.
 */
using System;
using System.Collections.Generic;
using AOT.Mediators;
using AOT.SaveSystem;
using RalroTix;
using RalroTix.LocalNotification;
using PureMVC.Interfaces;
using static com.alvoria.anno.global;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.gui.view.game;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.map;
using com.alvoria.anno.task;

namespace AOT.Mediators
{
    public class LocalPushNotificationMediator : BaseMediator
    {
        #region [MEMBERS]
        public const string NAME = "LocalPushNotificationMediator";
        /// <summary>
        /// Shared by all instances; it turns each entry's loca key into the notification text.
        /// </summary>
        private static readonly LocaManager locaManager = LocaManager.getInstance();
        #endregion

        private const string sector_start = "sectorStartTimer";
        /// <summary>
        /// In-memory record of pending timers. saveData writes exactly this list, and the reset
        /// path swaps it for a rebuilt one.
        /// </summary>
        public List<LocalPushInformation> localPushInformations = new List<LocalPushInformation>();

        public LocalPushNotificationMediator()
            : base(new[] {  sector_start,
                                "SectorStatusChanged",  
                                "SHIP_BUILDING_STARTED",
                                "SHIP_BUILDING_CANCELED",
                                "SHIP_ISLAND_EXPLORE_STARTED",
                                "SHIP_ISLAND_COLONIZATION_STARTED",
		            "SHIP_TREASUREHUNT_STARTED",
                                "SAVEGAME_READY",  
                                "TEARDOWN"})
        {
            // The base constructor receives only the notification names, so the mediator name is
            // set here.
            name = NAME;
        }

        public override void handleNotification(INotification n)
        {
            switch (n.name)
            {
                case sector_start:
                    // Because the body is read with as, a body of another type reaches the add
                    // method as null, and reading its fields then throws a NullReferenceException.
                    addSectorStartTimer(n.body as TaskExploreSectorVO);
                    break;

                case "SectorStatusChanged":
                    handleSectorNotification(n.body as SectorVO);
                    break;

                case "SHIP_BUILDING_STARTED":
                    addShipBuildingTimer(n.body as ShipConstructionPushInformation);
                    break;

                case "SHIP_BUILDING_CANCELED":
                    removeShipBuildingTimer(n.body as ShipConstructionPushInformation);
                    break;

                case "SHIP_ISLAND_EXPLORE_STARTED":
                    addIslandExplorationTimer(n.body as ShipGVO);
                    break;
                
                case "SHIP_ISLAND_COLONIZATION_STARTED":
                    addIslandColonizationTimer(n.body as ShipGVO);
                    break;
                
                case "SHIP_TREASUREHUNT_STARTED":
                    addTreasureHuntTimer(n.body as ShipGVO);
                    break;

                case "TEARDOWN":
                    removeAllNotifications();
                    break;

                case "SAVEGAME_READY":
                    loadSaveData();
                    break;
            }
        }

        private void handleSectorNotification(SectorVO sectorMessagebody)
        {
            if (sectorMessagebody != null)
            {
                // A status change clears a timer only when the sector still has an explore task;
                // without one, nothing is removed.
                TaskExploreSectorVO task = ui.getExploreSectorTask(sectorMessagebody.id);


                if (task != null)
                {
                    // This entry serves only as a match key: removeSectorStartTimer compares its
                    // type, island id and sector id, not its times.
                    ExplorationPushInformation info = new ExplorationPushInformation(ui.getGameTimeFloat(), task.stateDuration, task.islandId,
                                                                                     task.sectorId);
                    removeSectorStartTimer(info);
                }
            }

        }

        public void addNotificationToDeviceList(int time, string message)
        {
            // The same localized text is passed for both text arguments, and every scheduling also
            // saves the full list at once.
            LocalNotificationBinding.scheduleLocalNotification(time, message, message, 1, null, null);
            saveData();
        }

        public void removeAllNotifications()
        {
            // Only device notifications are cancelled; localPushInformations and its saved copy
            // stay as they are.
            LocalNotificationBinding.cancelAllLocalNotifications();
        }

        public void removeAndResetNotificationList()
        {
            // Rebuilds the schedule from scratch. All device notifications are cancelled, then
            // each entry with time left above zero is scheduled again into a new list, and expired
            // ones are dropped. Example: entries with 40 and -5 left leave one entry, scheduled at
            // 40.
            LocalNotificationBinding.cancelAllLocalNotifications();
            List<LocalPushInformation> newPushInformations = new List<LocalPushInformation>();
            // During this loop each insert saves localPushInformations, which still holds the old
            // entries, so the saveData call at the end is what writes the filtered list.
            foreach (LocalPushInformation pushInformation in localPushInformations.where(info => info.timeLeftNow() > 0))
            {
                insertPushInformation(pushInformation, newPushInformations);
            }
            localPushInformations.Clear();
            localPushInformations = newPushInformations;
            saveData();
        }

        public void saveData()
        {
            DeviceData data = saveSystemProxy.deviceData;

            // The stored list is cleared and rewritten in full, so after saveData the device data
            // mirrors the current in-memory entries.
            data.localPushNotifications.Clear();
            foreach (string serialized in localPushInformations.select(notification => E.base64Serialize(notification)))
            {
                data.localPushNotifications.Add(serialized);
            }
            saveSystemProxy.saveOnlyDevice();
        }

        public void loadSaveData()
        {
            DeviceData data = saveSystemProxy.deviceData;

            // Loaded entries are appended to whatever the list already holds, and strings for
            // which hasChars is false are skipped. Loading schedules no device notifications.
            foreach (string serialized in data.localPushNotifications)
            {
                if (serialized.hasChars())
                {
                    LocalPushInformation pushInformation = E.base64Deserialize<LocalPushInformation>(serialized);
                    localPushInformations.Add(pushInformation);
                }
            }
        }

        /// <summary>
        /// Looked up from the facade on every access rather than cached.
        /// </summary>
        private SaveSystemProxy saveSystemProxy
        {
            get { return com.alvoria.anno.gui.ApplicationFacade.retrieveProxy<SaveSystemProxy>(SaveSystemProxy.NAME); }
        }

        public void addSectorStartTimer(TaskExploreSectorVO task)
        {
            insertPushInformation(new ExplorationPushInformation(ui.getGameTimeFloat(), task.stateDuration, task.islandId, task.sectorId));
        }

        public void removeSectorStartTimer(ExplorationPushInformation exploration)
        {
            // If nothing matches, matching stays null, List.Remove(null) removes nothing, and the
            // list is still rebuilt below.
            ExplorationPushInformation matching = null;
            // Filtering on notification type first lets the foreach cast each element to
            // ExplorationPushInformation, since only that class here uses SECTOR_EXPLORATION. Only
            // the first entry with the same island and sector is removed.
            foreach (ExplorationPushInformation info in
                 localPushInformations.where(l => l.notificationType == exploration.notificationType))
            {
                if (info.islandId == exploration.islandId && info.sectorId == exploration.sectorId)
                {
                    matching = info;
                    break;
                }
            }
            localPushInformations.Remove(matching);
            removeAndResetNotificationList();
        }

        public void addShipBuildingTimer(ShipConstructionPushInformation info)
        {
            insertPushInformation(info);
        }


        public void removeShipBuildingTimer(ShipConstructionPushInformation info)
        {
            ShipConstructionPushInformation matching = null;
            foreach (ShipConstructionPushInformation pushInformation in
                 localPushInformations.where(l => l.notificationType == info.notificationType))
            {
                // An entry matches only when both the building entity and the production item
                // agree. Only the first match is removed.
                if (pushInformation.buildingEntityId == info.buildingEntityId && pushInformation.productionItemId == info.productionItemId)
                {
                    matching = pushInformation;
                    break;
                }
            }

            localPushInformations.Remove(matching);
            // The device side has no per-entry cancel here, so removal always goes through the
            // cancel-all and reschedule path.
            removeAndResetNotificationList();
        }

        public void addIslandExplorationTimer(ShipGVO ship)
        {
            // Ship timers take their start and duration from the ship, so time left is measured
            // from when the ship task began, not from now.
            insertPushInformation(new ShipExploratoinPushInformation(ship.startTime, ship.taskTime));
        }

        public void addIslandColonizationTimer(ShipGVO ship)
        {
            insertPushInformation(new ShipColonializationPushInformation(ship.startTime, ship.taskTime));
        }

        public void addTreasureHuntTimer(ShipGVO ship)
        {
            insertPushInformation(new ShipTreasureHuntPushInformation(ship.startTime, ship.taskTime));
        }

        private void insertPushInformation(LocalPushInformation info)
        {
            insertPushInformation(info, localPushInformations);
        }
        /// <summary>
        /// Taking the target list as a parameter lets the reset path schedule into a fresh list
        /// while it reads the old one.
        /// </summary>
        private void insertPushInformation(LocalPushInformation info, IList<LocalPushInformation> list)
        {
            list.Add(info);
            // Time left is cut to an int. Example: startTime 100 and taskTime 60 at game time
            // 130.5 give 29.5, which is scheduled as 29. The text comes from the "NOB" table with
            // the type's loca key.
            addNotificationToDeviceList((int)info.timeLeftNow(), locaManager.getText("NOB", info.locaKey));
        }
    }

    public static class LocalPushType_Extension
    {
        /// <summary>
        /// Indexed by the enum's integer value, so position i must hold the key for the
        /// LocalPushType whose value is i. Reordering either the enum or this array mismatches the
        /// texts, and a value past the last index throws IndexOutOfRangeException.
        /// </summary>
        private static readonly string[] LOCA_KEYS = new[]
        {
            "NotificationIslandDiscovery", // SHIP_EXPLORATION,
            "Island_Colonized", // SHIP_COLONIZATION,
            "treasureHunterReturned", // SHIP_TREASUREHUNT,
            "Production_ShipProducerIdle", // SHIP_BUILDING
            "Island_SectorExplored" // SECTOR_EXPLORATION
        };

        public static string getLocalPushLocaString(this LocalPushType type)
        {
            return LOCA_KEYS[(int) type];
        }
    }

    /// <summary>
    /// Marked Serializable because saveData stores each entry as a string and loadSaveData reads it
    /// back as this type.
    /// </summary>
    [Serializable]
    public abstract class LocalPushInformation
    {
        public LocalPushType notificationType;
        public double startTime;
        public double taskTime;

        protected LocalPushInformation(LocalPushType _notificationType, double _startTime, double _taskTime)
        {
            notificationType = _notificationType;
            startTime = _startTime;
            taskTime = _taskTime;
        }

        public string locaKey
        {
            get { return notificationType.getLocalPushLocaString(); }
        }

        /// <summary>
        /// Becomes negative once the task end has passed, and the reset path drops such entries.
        /// Example: start 100 plus task 60 at game time 170 gives -10.
        /// </summary>
        public double timeLeftNow()
        {
            return taskTime + startTime - ui.getGameTimeFloat();
        }
    }

    [Serializable]
    public class ShipColonializationPushInformation : LocalPushInformation
    {
        public ShipColonializationPushInformation(double _startTime, double _taskTime)
            : base(LocalPushType.SHIP_COLONIZATION, _startTime, _taskTime)
        {
        }
    }

    [Serializable]
    public class ShipExploratoinPushInformation : LocalPushInformation
    {
        public ShipExploratoinPushInformation(double _startTime, double _taskTime)
            : base(LocalPushType.SHIP_EXPLORATION, _startTime, _taskTime)
        {
        }
    }

    [Serializable]
    public class ShipTreasureHuntPushInformation : LocalPushInformation
    {
        public ShipTreasureHuntPushInformation(double _startTime, double _taskTime)
            : base(LocalPushType.SHIP_TREASUREHUNT, _startTime, _taskTime)
        {
        }
    }

    [Serializable]
    public class ExplorationPushInformation : LocalPushInformation
    {
        public int islandId;
        public int sectorId;

        public ExplorationPushInformation(double _startTime, double _taskTime, int _islandId, int _sectorId)
            : base(LocalPushType.SECTOR_EXPLORATION, _startTime, _taskTime)
        {
            startTime = _startTime;
            taskTime = _taskTime;
            islandId = _islandId;
            sectorId = _sectorId;
        }
    }

    [Serializable]
    public class ShipConstructionPushInformation : LocalPushInformation
    {
        public int buildingEntityId;
        public int productionItemId;

        public ShipConstructionPushInformation(int _buildingEntityId, int _productionItemId, double _time)
            : base(LocalPushType.SHIP_BUILDING, 0, _time)
        {
            // The base receives 0 as the start, which is then replaced by the current game time,
            // so a construction timer counts its full duration from when this object is built.
            startTime = ui.getGameTimeFloat();
            buildingEntityId = _buildingEntityId;
            productionItemId = _productionItemId;
        }
    }
}
