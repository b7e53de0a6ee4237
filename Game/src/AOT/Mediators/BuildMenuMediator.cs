/*
 * Turns achievement names into visibility states for build menu entries. Both notifications feed
 * achievement names into the same check, and afterwards "ExpandingInterfacesUpdated" is sent. A
 * name counts only if it is one of three prefixes ("BuildMenuChain", "BuildMenuPublic",
 * "BuildMenuSpecial"), then an identifier, then one of "Hidden", "Visible" or "Enabled". The
 * identifier is compared with the names of the matching enum, and on a match the build menu proxy
 * gets that enum value and the state. Names that fit no prefix and postfix pair change nothing.
 */
using com.alvoria.anno.achievement;
using com.alvoria.anno.component;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.view;
using flash;
using RalroTix;
using PureMVC.Interfaces;
using System;
using System.Collections.Generic;
using com.alvoria.anno.gui;

namespace AOT.Mediators
{
    public class BuildMenuMediator : BaseMediator
    {
        public new const string NAME = "BuildMenuMediator";

        /// <summary>
        /// State codes passed to BuildMenuProxy.setState: -1 hidden, 0 visible, 1 enabled.
        /// </summary>
        private const int ENABLED = 1;
        private const int HIDDEN = -1;
        private const int VISIBLE = 0;

        public BuildMenuMediator()
            : base(new string[] { "AchievementListChanged", "AchievementGained" })
        {
            name = NAME;
        }

        /// <summary>
        /// Built once per type. checkAchievementFor treats each string array as parallel to its
        /// value array, so index i in the string array must name the value at index i.
        /// </summary>
        private static readonly Enum[] UI_RESOURCES = E.getEnumValues(typeof(UiResources));
        private static readonly Enum[] PUBLIC_LEVELS = E.getEnumValues(typeof(BuildMenuProxy.PublicLevel));
        private static readonly Enum[] SPECIAL_LEVELS = E.getEnumValues(typeof(BuildMenuProxy.SpecialLevel));
        private static readonly string[] UI_RESOURCES_STR = E.getEnumStrings(UI_RESOURCES);
        private static readonly string[] PUBLIC_LEVELS_STR = E.getEnumStrings(PUBLIC_LEVELS);
        private static readonly string[] SPECIAL_LEVELS_STR = E.getEnumStrings(SPECIAL_LEVELS);

        /// <summary>
        /// Looked up through the facade on every access rather than cached.
        /// </summary>
        public BuildMenuProxy buildMenuProxy
        {
            get { return ApplicationFacade.getInstance().retrieveProxy("BuildMenuProxy") as BuildMenuProxy; }
        }

        public override void handleNotification(INotification n)
        {
            switch (n.name) {
                case "AchievementListChanged":
                    handleAchievementListChanged(n);
                    break;

                case "AchievementGained":
                    handleAchievementGained(n);
                    break;
            }
        }

        private void handleAchievementListChanged(INotification n)
        {
            var achievements = n.body as Vector<ComponentVO>;
            if (achievements != null) {
                // Every element of the list is cast to AchievementVO, and each one is checked on
                // its own.
                foreach (AchievementVO achievement in achievements.getInternalList()) {
                    checkAchievements(achievement);
                }
            }

            // Sent even when the body is not a component vector, so listeners refresh after every
            // list change.
            ApplicationFacade.sendNotification("ExpandingInterfacesUpdated");
        }

        private void handleAchievementGained(INotification n)
        {
            checkAchievements(n.body as IAnnoAchievement);

            ApplicationFacade.sendNotification("ExpandingInterfacesUpdated");
        }

        private void checkAchievements(IAnnoAchievement achievement)
        {
            if (achievement != null) {
                updateAchievement(achievement.name);
            }
        }

        private void updateAchievement(string achievementName)
        {
            if (achievementName != null) {
                checkAchievementFor(achievementName, "BuildMenuChain", UI_RESOURCES, UI_RESOURCES_STR);
                checkAchievementFor(achievementName, "BuildMenuPublic", PUBLIC_LEVELS, PUBLIC_LEVELS_STR);
                checkAchievementFor(achievementName, "BuildMenuSpecial", SPECIAL_LEVELS, SPECIAL_LEVELS_STR);
            }
        }

        /// <summary>
        /// Postfixes are tried in the order Hidden, Visible, Enabled, and the first fit wins.
        /// Example: "BuildMenuPublicHarborEnabled" with prefix "BuildMenuPublic" fails Hidden and
        /// Visible. Enabled gives delta 28 - 7 = 21, the text before it is "BuildMenuPublicHarbor",
        /// and removing the 15-character prefix leaves "Harbor".
        /// </summary>
        private void checkAchievementFor(string achievementName, string prefix, Enum[] enumValues, string[] enumStrings)
        {
            var state = HIDDEN;
            string identifier;
            if (fitsPredicate(achievementName, prefix, "Hidden", out identifier)) {
                state = HIDDEN;
            } else if (fitsPredicate(achievementName, prefix, "Visible", out identifier)) {
                state = VISIBLE;
            } else if (fitsPredicate(achievementName, prefix, "Enabled", out identifier)) {
                state = ENABLED;
            } else {
                return;
            }

            // The loop does not stop at the first hit, so every entry whose name equals the
            // identifier gets the state.
            for (var i = 0; i < enumStrings.Length; ++i) {
                if (identifier == enumStrings[i]) {
                    buildMenuProxy.setState(enumValues[i], state);
                }
            }
        }

        /// <summary>
        /// Only the first ordinal occurrence of the postfix is checked against the end of the name.
        /// A name that contains the postfix earlier as well does not fit. A name that is exactly
        /// prefix plus postfix gives an empty identifier and returns false.
        /// </summary>
        private static bool fitsPredicate(string achievementName, string prefix,
            string postfix, out string identifier)
        {
            var delta = achievementName.Length - postfix.Length;
            if (delta < 0) {
                identifier = string.Empty;
                return false;
            }

            var fits = achievementName.IndexOf(postfix, StringComparison.Ordinal) == delta;
            identifier = fits ? extractIdentifier(achievementName, prefix, delta) : string.Empty;
            return !E.isNullOrEmpty(identifier);
        }

        private static string extractIdentifier(string achievementName, string prefix,
            int deltaLength)
        {
            // StartsWith without a comparison argument uses the current culture, unlike the
            // ordinal IndexOf in fitsPredicate.
            var startString = achievementName.Substring(0, deltaLength);
            return startString.StartsWith(prefix)
                ? startString.Remove(0, prefix.Length)
                : string.Empty;
        }
    }
}
