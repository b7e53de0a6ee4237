/*
 * Connects the avatar creator view to AvatarProxy and tracks which achievements the player has
 * newly gained. As the view's IAvatarProvider it serves asset lists and the player's avatar, and
 * saveAvatar converts the edited description back into model parts. Achievement names and the last
 * known player level are collected from notifications. On each SHOW the level and the new names go
 * to the view so it can check for newly unlocked parts; then the current level is recorded and the
 * new names are cleared.
 */
using System.Collections.Generic;
using System.Linq;
using com.alvoria.anno;
using com.alvoria.anno.achievement;
using com.alvoria.anno.avatar;
using AOT.Avatar;
using AOT.Gui;
using com.alvoria.anno.component;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using flash;
using mx.collections;
using RalroTix.Gui;
using PureMVC.Interfaces;

namespace AOT.Mediators
{
    public class AvatarCreatorMediator : UiMediator, IAvatarProvider
    {
        public const string NAME = "AvatarCreatorMediator";
        /// <summary>
        /// Every achievement name seen so far.
        /// </summary>
        private readonly List<string> mAchievements = new List<string>();
        /// <summary>
        /// Names gained since the last SHOW; markAchievementAsSeen clears it.
        /// </summary>
        private readonly List<string> mNewAchievements = new List<string>();
        /// <summary>
        /// Player level at the previous SHOW or at player-data initialization, the baseline for
        /// unlock checks.
        /// </summary>
        private int mLastPlayerLevel;

        public AvatarCreatorMediator()
            : base(NAME, new List<string> { "GlobalPlayerDataInitialized", "AchievementListChanged", "AchievementGained" })
        {}

        private AvatarProxy proxy
        {
            get {
                return (AvatarProxy)retrieveProxy ("AvatarProxy");
            }
        }
        
        protected AvatarCreatorView view
        {
            get {
                return (AvatarCreatorView)viewComponent;
            }
        }

        public List<AvatarAssetCategoryDescription> getAssetsForCategory(AvatarGender gender, int category)
        {
            return proxy.getAssetsForCategory(view.avatarPartUnlockTable, gender, category);
        }

        public AvatarAssetDescription getPlayerAvatar()
        {
            return proxy.getPlayerAvatar(view.avatarPartUnlockTable);
        }

        public void saveAvatar(AvatarAssetDescription avatar)
        {
            AvatarGVO modelAvatar = new AvatarGVO { gender = avatar.gender };

            // Null categories and parts whose id the proxy does not know are skipped, so nothing
            // is applied or colorized for them.
            foreach (AvatarAssetCategoryDescription category in avatar.categories)
            {
                if (category != null)
                {
                    AvatarPartGVO part = getAvatarGVO(category.category, category.partId);
                    if (part != null)
                    {
                        modelAvatar.applyPart(part);
                        modelAvatar.colorizePart(category.category, category.hueShift);
                    }
                }
            }

            // The description itself goes to saveColorsToVO before the assembled model avatar is
            // saved.
            proxy.saveColorsToVO(avatar);
            proxy.saveAvatar(modelAvatar);
        }

        /// <summary>
        /// Linear search: it returns the first part with the given id inside any category whose
        /// displayName equals the given name, or null when none matches.
        /// </summary>
        private AvatarPartGVO getAvatarGVO(string category, int partId)
        {
            ArrayCollection allCategories = proxy.getCategories();

            for (int i = 0; i < allCategories.length; i++)
            {
                var avatarCategory = allCategories.getItemAt(i) as AvatarCategoryGVO;
                if (avatarCategory.displayName == category)
                {
                    for (int j = 0; j < avatarCategory.items.length; j++)
                    {
                        var part = avatarCategory.items.getItemAt(j) as AvatarPartGVO;
                        if (part.id == partId)
                        {
                            return part;
                        }
                    }
                }
            }
            return null;
        }

        protected override void handleUiNotification(UiNotification n)
        {
            switch (n.type)
            {
                case UiNotification.Type.SHOW:
                    view.setAssetProvider(this);
                    // The level and the new-name list go to the view before they are updated, so
                    // the view compares against the state as of the previous SHOW.
                    view.checkForNewUnlockedParts(mLastPlayerLevel, @global.ui.currentAchievements(), mNewAchievements);
                    mLastPlayerLevel = @global.ui.mPlayerVO.level;

                    markAchievementAsSeen();
                    
                    view.show();
                    break;
                case UiNotification.Type.HIDE:
                    view.hide();
                    break;
                default:
                    break;
            }
        }
        
        public override void handleNotification(INotification n)
        {
            base.handleNotification(n);
            switch (n.name)
            {
                case "GlobalPlayerDataInitialized":
                    mLastPlayerLevel = @global.ui.mPlayerVO.level;
                    break;
                case "AchievementListChanged":
                    handleAchievementListChanged(n);
                    break;
                case "AchievementGained":
                    checkAchievement(n.body as IAnnoAchievement);
                    break;
            }
        }

        private void handleAchievementListChanged(INotification n)
        {
            // While nothing is recorded, the incoming list becomes the starting set and no name is
            // marked new; later lists go through checkAchievement. For example, a first list A, B
            // records both silently, and a later list A, B, C adds only C to the new names.
            if (mAchievements.Count <= 0)
            {
                foreach (AchievementVO achievement in (Vector<ComponentVO>)n.body)
                {
                    mAchievements.Add(achievement.name);
                }
            }
            else
            {
                foreach (AchievementVO achievement in (Vector<ComponentVO>)n.body)
                {
                    checkAchievement(achievement);
                }
            }
        }

        private void checkAchievement(IAnnoAchievement achievement)
        {
            var achievementName = achievement.name;
            // A name is marked new only the first time it is seen, even after the new list is
            // cleared.
            if (mAchievements.Contains(achievementName))
            {
                return;
            }
            
            mAchievements.Add(achievementName);
            mNewAchievements.Add(achievementName);
        }

        public void markAchievementAsSeen()
        {
            mNewAchievements.Clear();
        }
    }
}
