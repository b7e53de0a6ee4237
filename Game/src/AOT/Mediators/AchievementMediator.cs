/*
 * Reports gained achievements to the platform achievement service unless the achievements kill
 * switch is on, then saves device data. The achievement-id tables are loaded as an asset on first
 * use and then cached. Until they arrive, a report waits for the asynchronous load callback. The
 * achievement's type selects which of three name tables translates its in-game name into a
 * platform id.
 */
namespace AOT.Mediators {
    using AOT.SaveSystem;
    using com.alvoria.anno.achievement;
    using com.alvoria.anno.gui;
    using RalroTix;
    using RalroTix.Achievements;
    using RalroTix.Logging;
    using PureMVC.Interfaces;
    using System;
    using System.Collections.Generic;

    using UnityEngine;

    public class AchievementMediator : BaseMediator {
        public const String NAME = "AchievementMediator";

        /// <summary>
        /// Cached id tables; this stays null until the first asset load completes, so every report
        /// made before then starts its own load.
        /// </summary>
        AchievementIds mAchievementIds;

        private SaveSystemProxy mSaveSystemProxy;

        public AchievementMediator()
            : base(new String[] {
                "AchievementGained",
                })
                {
            base.name = NAME;
        }

        public override void handleNotification(INotification n) {
            // The save proxy is resolved lazily on the first notification and reused afterwards.
            if (mSaveSystemProxy == null)
                mSaveSystemProxy = ApplicationFacade.retrieveProxy<SaveSystemProxy>(SaveSystemProxy.NAME);

            switch (n.name) {
                case "AchievementGained":
                    if (canReportProgress()) {
                        this.reportProgress(n.body as IAnnoAchievement);
                        this.mSaveSystemProxy.saveOnlyDevice();
                    }
                    break;
            }
        }

        private static bool canReportProgress() {
            return !KillSwitches.isEnabled(KillSwitch.ACHIEVEMENTS);
        }

        private void reportProgress(IAnnoAchievement achievement) {
            if (mAchievementIds == null) {
                ResourceBehaviour.resourceDatabase.getAsset<AchievementIds>("AchievementIds", loadedIds => {
                    this.loadedAchievements(loadedIds, achievement);
                }, errorCallback, false);
            } else {
                this.reportProgress(achievement, mAchievementIds);
            }
        }

        private void reportProgress(IAnnoAchievement achievement, AchievementIds ids) {
            if (!isValidAchievement(achievement)) {
                return;
            }

            // Each platform report receives the achievement cache held in the device save data.
            var achievementCache = this.mSaveSystemProxy.deviceData.achievementCache;

            // Each call acts only when the achievement's type equals that call's type and its name
            // is a key in that table; for example, a UI_VALUE achievement is looked up only in
            // uiAchievementsDict.
            tryReportProgress(achievementCache, achievement, AchievementType.UI_VALUE, ids.uiAchievementsDict);
            tryReportProgress(achievementCache, achievement, AchievementType.MISC_VALUE, ids.miscAchievementsDict);
            tryReportProgress(achievementCache, achievement, AchievementType.INTERMEDIATE_LEVEL, ids.intermediateLevelAchievementsDict);
        }

        private void loadedAchievements(AchievementIds ids, AchievementVO achievement) {
            mAchievementIds = ids;
            this.reportProgress(achievement, ids);
        }

        private static bool isValidAchievement(AchievementVO achievement) {
            return achievement != null && achievement.type != null && achievement.name.hasChars();
        }

        /// <summary>
        /// Exceptions are logged rather than thrown, so a failure in one call does not stop the
        /// remaining ones. name is declared outside the try so the log shows the mapped id, or null
        /// if the lookup had not filled it.
        /// </summary>
        private static void tryReportProgress(List<String> achievementCache, IAnnoAchievement achievement, AchievementType type, Dictionary<String, String> dict) {
            string name = null;
            try {
                if (achievement.type == type && dict.TryGetValue(achievement.name, out name)) {
                    // Progress is always reported as 100, so every matched achievement is reported
                    // as complete.
                    AchievementPlatformFacade.instance.reportProgress(achievementCache, name, 100);
                }
            } catch (Exception ex) {
                Log.xerror(Tags.MEDIATOR, "AchievementMediator.tryReportProgress({0} => {1}): {2}", achievement.name, name, ex);
            }
        }

        private void errorCallback(string msg) {
            Log.xerror(Tags.RESOURCES, "No Achievement Ids: {0}", msg);
        }

        private void loadedAchievements(AchievementIds ids, IAnnoAchievement achievement) {
            mAchievementIds = ids;
            this.reportProgress(achievement, ids);
        }

        private static bool isValidAchievement(IAnnoAchievement achievement) {
            return achievement != null && achievement.type != null && achievement.name.hasChars();
        }
    }
}
