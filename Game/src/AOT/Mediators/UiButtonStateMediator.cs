/*
 * Turns achievements into button states. When all resources are reported available, the
 * UiFallbackTable asset is requested, and achievements are ignored until it arrives. Each relevant
 * achievement name is split into a button identifier and a state suffix and passed to
 * UiStateController.setState. The table also maps an achievement to an unlock level, and every
 * fallback entry at or below that level is applied.
 */
using System;
using PureMVC.Interfaces;
using RalroTix.Gui;
using RalroTix;
using AOT.Gui;
using PMVCIFace = PureMVC.Interfaces;
using E = RalroTix.E;

namespace AOT.Mediators {
	public class UiButtonStateMediator : BaseMediator
	{
        public const string NAME = "UiButtonStateMediator";

        private UiFallbackTable mUiFallbackTable;
        /// <summary>
        /// Only the load callback sets this flag. While it is false, checkAchievement returns at
        /// once, so achievements that arrive before the table loads are dropped, not queued.
        /// </summary>
        private bool mFallbackTableInitialized;

        public UiButtonStateMediator () : base(new string[] {
                "RESOURCES_ALL_AVAILABLE",
                "AchievementListChanged",
                "AchievementGained"
        }) {
            name = NAME;
        }

        public override void handleNotification (INotification n) {
            switch (n.name) {
                case "RESOURCES_ALL_AVAILABLE":
                    loadFallbackTable();
                    break;
                case "AchievementListChanged":
                    handleAchievementListChanged(n);
                    break;
                case "AchievementGained":
                    checkAchievement((com.alvoria.anno.achievement.IAnnoAchievement) n.body);
                    break;
            }
        }

        private void loadFallbackTable () {
            // A later RESOURCES_ALL_AVAILABLE requests the asset again only while no table has
            // been delivered.
            if (!mFallbackTableInitialized) {
                ResourceBehaviour.resourceDatabase.getAsset<UiFallbackTable> (
                    "UiFallbackTable", setFallbackTable, loadFallbackTableFailed, false
                );
            }
        }

        private void setFallbackTable (UiFallbackTable table) {
            mUiFallbackTable = table;
            mFallbackTableInitialized = true;
        }

        private static void loadFallbackTableFailed (string error) {
        }

        private void handleAchievementListChanged (INotification n) {
            // The body holds the whole achievement list. Each entry is cast to AchievementVO and
            // checked as if it had just been gained.
            foreach (com.alvoria.anno.achievement.AchievementVO achievement in (flash.Vector<com.alvoria.anno.component.ComponentVO>)n.body) {
                checkAchievement(achievement);
            }
        }

        private void checkAchievement (com.alvoria.anno.achievement.IAnnoAchievement achievement) {
            if (!mFallbackTableInitialized) {
                return;
            }
            // A UI_VALUE name encodes a button state itself and is applied before the fallback
            // pass. The other two types listed only run the fallback pass, and any other type is
            // ignored.
            if (achievement.type == com.alvoria.anno.achievement.AchievementType.UI_VALUE) {
                updateAchievement(achievement.name);
                checkUiFallback(achievement.name);
            } else if (achievement.type == com.alvoria.anno.achievement.AchievementType.INTERMEDIATE_LEVEL) {
                checkUiFallback(achievement.name);
            } else if (achievement.type == com.alvoria.anno.achievement.AchievementType.MISC_VALUE) {
                checkUiFallback(achievement.name);
            }
        }

        private void checkUiFallback (string achievementName) {
            var unlockLevel = getUnlockLevel(achievementName);
            // An achievement with no unlock level in the table triggers no fallbacks.
            if (unlockLevel == null) {
                return;
            }
            foreach (FallbackEntry entry in mUiFallbackTable.fallbackList) {
                // Every entry at or below the reached level is applied, so reaching level 5 also
                // reapplies the entries for levels 1 to 4. The repeats have no effect because
                // setState ignores states that are not above the stored one.
                if (entry.level.value <= unlockLevel.value) {
                    updateAchievement(entry.achievement);
                }
            }
        }

        private UnlockLevel getUnlockLevel (string achievementName) {
            if (mUiFallbackTable != null && mUiFallbackTable.unlockLevels != null) {
                return mUiFallbackTable.unlockLevels.get(achievementName);
            }
            return null;
        }

        private void updateAchievement (string achievementName) {
            if (achievementName.hasChars()) {
                var state = UiInteractionState.HIDDEN;
                var identifier = extractUpperCaseIdentifier(achievementName, ref state);
                var button = UiButton.NONE;
                // A name that maps to no UiButton is ignored.
                if (UiButtonExtensions.tryGetFromString(identifier, ref button)) {
                    UiStateController.setState(button, state);
                }
            }
        }

        private static string extractUpperCaseIdentifier (string achievementName, ref UiInteractionState state) {
            var identifier = string.Empty;
            // The suffixes are tried in the order ENABLED, VISIBLE, HIDDEN, ignoring case, and the
            // first match wins. If none matches, the identifier stays empty and the state stays
            // HIDDEN.
            if (!compareState(achievementName, UiInteractionState.ENABLED, ref state, ref identifier)) {
                if (!compareState(achievementName, UiInteractionState.VISIBLE, ref state, ref identifier)) {
                    compareState(achievementName, UiInteractionState.HIDDEN, ref state, ref identifier);
                }
            }
            // The identifier goes through camelCaseToLowerCase and is then upper-cased before
            // tryGetFromString receives it.
            return com.alvoria.util.StringUtil.camelCaseToLowerCase(identifier).ToUpperInvariant();
        }

        private static bool compareState (
            string achievementName, UiInteractionState compareState, ref UiInteractionState state, ref string identifier
        ) {
            var postfix = compareState.asString();
            if (achievementName.EndsWith(postfix, true, System.Globalization.CultureInfo.InvariantCulture)) {
                state = compareState;
                identifier = achievementName.Substring(0, achievementName.Length - postfix.Length);
                return true;
            }
            return false;
        }
	}

}
