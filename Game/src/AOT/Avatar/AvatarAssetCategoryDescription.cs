/*
 * Describes one avatar part offered in an avatar creator category: its layer names, part id, lock
 * and visibility texts, unlock level, tooltip and hue shift. All values are fixed at construction
 * except hueShift and the none-object flag. The tooltip doubles as an event key. It is matched
 * against the shared event visibility lists to decide whether a part belongs to a special event
 * and whether that event is live.
 */
namespace AOT.Avatar
{
    public class AvatarAssetCategoryDescription
    {

        public const string LOCKED_ITEM_STRING_FROM_SERVER = "Always";

        private readonly string mCategory;
        private readonly string mLayer0Name;
        private readonly string mLayer1Name;
        private readonly int mPartId;
        private readonly string mDisplayName;
        private readonly string mLockedState;
        private readonly string mVisibility;
        private readonly bool mRemove;
        private readonly int mUnlockLevel;
        private readonly string mToolTip;

        private readonly EventPartVisiblity mEventPartVisiblity;
        /// <summary>
        /// True only on copies made by deepcopyAsNoneObject.
        /// </summary>
        public bool isNoneObjectInAvatarCreatorCategoryList;


        public AvatarAssetCategoryDescription(
          string category, string layer0Name, string layer1Name,
          int partId, string lockedState, string displayName,
          bool remove, EventPartVisiblity eventPartVisiblity, double hueShift = 0.0, string visibility = "Always", int unlockPlayerLevel = 0, string toolTip = "")
        {
            this.mCategory = category;
            this.mLayer0Name = layer0Name;
            this.mLayer1Name = layer1Name;
            this.mPartId = partId;
            this.mDisplayName = displayName;
            this.mLockedState = lockedState;
            this.hueShift = hueShift;
            this.mVisibility = visibility;
            this.mRemove = remove;
            this.mEventPartVisiblity = eventPartVisiblity;
            this.mUnlockLevel = unlockPlayerLevel;
            this.mToolTip = toolTip;
            this.isNoneObjectInAvatarCreatorCategoryList = false;
        }

        /// <summary>
        /// Makes the empty choice for a category. Category, display name, remove flag, event
        /// visibility, hue shift, visibility and unlock level are kept. Layer names, lock state and
        /// tooltip become empty, and partId becomes -1.
        /// </summary>
        public AvatarAssetCategoryDescription deepcopyAsNoneObject() {
            AvatarAssetCategoryDescription result = new AvatarAssetCategoryDescription(
                this.mCategory, string.Empty, string.Empty,
                -1, string.Empty, this.mDisplayName,
                this.mRemove, this.mEventPartVisiblity, this.hueShift, this.mVisibility, this.mUnlockLevel, string.Empty
            );
            result.isNoneObjectInAvatarCreatorCategoryList = true;
            return result;
        }

        public bool remove {
            get {
                return mRemove;
            }
        }

        public string category {
            get {
                return mCategory;
            }
        }

        public int partId
        {
            get
            {
                return mPartId;
            }
        }

        public int unlockLevel
        {
            get
            {
                return mUnlockLevel;
            }
        }

        public string lockedState 
        {
            get
            {
                return mLockedState;
            }
        }

        public double hueShift { get; set; }

        public string layer0Name()
        {
            return mLayer0Name;
        }

        public string layer1Name()
        {
            return mLayer1Name;
        }

        public string displayName
        {
            get
            {
                return mDisplayName;
            }
        }

        public string visibility()
        {
            return mVisibility;
        }

        public bool isVisible()
        {
            // Any visibility other than exactly "Always", including null, counts as visible.
            return mVisibility != LOCKED_ITEM_STRING_FROM_SERVER;
        }

        public bool isForSpecialEvent() {
            // The tooltip is the key: a part whose tooltip appears in visibilityNames belongs to
            // an event.
            return mEventPartVisiblity.visibilityNames.Contains(mToolTip);
        }

        public bool isActivatedForSpecialEvent() {
            // Needs E.hasChars to accept the active event name, and that name must equal the
            // tooltip. Even then, the EVENT_IS_ACTIVE kill switch has the last word.
            if (RalroTix.E.hasChars(mEventPartVisiblity.activeVisibilityName) && mToolTip.Equals(mEventPartVisiblity.activeVisibilityName)) {
                return KillSwitches.isEnabled( KillSwitch.EVENT_IS_ACTIVE );
            }
            return false;
        }

        public override string ToString() {
          return string.Format( "cat={0} vis=[{1} {2}] lock={3} tt={4}",
              mCategory, mVisibility, isVisible(), mLockedState, mToolTip );
        }
    }
}
