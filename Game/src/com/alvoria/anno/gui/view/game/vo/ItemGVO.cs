/*
 * Holds one item as the UI shows it, filled either from a concrete ItemVO through createFromItemVO
 * and updateFromItemVO, or from an item description through createFromDescription. Much of the
 * behaviour reads the colon-separated content string: getParameter splits it, iconName and display
 * fall back on its second segment, and itemName hands it whole to the flyout target lookup.
 * Visibility and usability checks combine the parent id, zone rules, tag bits and the inUse flag
 * with global UI state.
 */
namespace com.alvoria.anno.gui.view.game.vo {
	using com.alvoria.anno.gui.view.game.flyout;
	using com.alvoria.anno.item;
	using RalroTix;

	public class ItemGVO : flash.Object, IFlyOutReward, System.IEquatable<ItemGVO> {
		public const string FALLBACK_ICON = "xp";
		public bool empty;

		public int id;
		public int parentId;

		public string name;
		public string displayName;
		public string displayIcon;

		public string content = string.Empty;

		public int itemNumber = 1;

		private int _amount;

		public int quality; //这是道具的品质
		public string icon;

		public bool instant;

		public int itemType;
		public int itemTags;

		public bool inUse;
		public ItemTab tab;
		public bool premium = false;

		public bool canBeErased;

		public double creationDate;

		public double totalItems;

		public TargetType targetType;
		public string targetName;

		/// <summary>
		/// -1 in either coordinate means no position; display moves the bitmap only once displayPos
		/// has set both.
		/// </summary>
		private int xPos = -1;
		private int yPos = -1;

		public bool isSelectable;
		/// <summary>
		/// -1 means no override; any other value is returned by type instead of asking
		/// FlyoutManager.
		/// </summary>
		public int overrideFlyTarget = -1;
		public int itemDefinitionId = -1;

		public ItemGVO(bool _empty = false) {
			empty = _empty;
		}

		/// <summary>
		/// Keyed by the quality ordinal written as a string, "0" to "3", the same number
		/// updateFromItemVO and createFromDescription store in quality.
		/// </summary>
		public static readonly flash.Object QUALITY_FONT_COLOR_MAP = new flash.AssociativeArray {
			flash.Object.MakePair("0", 0x84400C),
			flash.Object.MakePair("1", 0x611339),
			flash.Object.MakePair("2", 0x354172),
			flash.Object.MakePair("3", 0x4F5C1E)
		};

		public static readonly flash.Object QUALITY_BACKGROUND_COLOR_MAP = new flash.AssociativeArray {
			flash.Object.MakePair("0", 0xF8C27E),
			flash.Object.MakePair("1", 0xC39C97),
			flash.Object.MakePair("2", 0xACBDCF),
			flash.Object.MakePair("3", 0xCED59E)
		};

		/// <summary>
		/// Two items are equal when name, content, displayName and amount match; id, quality, icons
		/// and every other field are ignored.
		/// </summary>
		public bool Equals(ItemGVO other) {
			if (object.ReferenceEquals(null, other))
				return false;
			if (object.ReferenceEquals(this, other))
				return true;

			return name == other.name &&
				content == other.content &&
				displayName == other.displayName &&
				amount == other.amount;
		}

		/// <summary>
		/// Tries displayIcon, then icon, then content; content with a colon yields its second
		/// segment, so "a:b" gives "b", while content without one is used whole. With all three
		/// empty it returns FALLBACK_ICON.
		/// </summary>
		public string iconName() {
			if (E.hasChars(displayIcon)){
				return displayIcon;
			}
			if (E.hasChars(icon)) {
				return icon;
			}
			if (E.hasChars(content)) {
				if (content.Contains(":")) {
					return getParameter(1);
				}
				return content;
			}
			//??没有道具的图标 用经验条图标替代
			return FALLBACK_ICON;
		}
		/**
		 * 道具的targetType是否是not Usable的，获取了道具对Vo之后，使用该方法来进行判断
		 * @return
		 *
		 */
		public bool isUsable {
			get {
				// Looks the item up by id in the zone component controller and reads the target
				// type from its item definition, so the answer comes from current game data, not
				// from the targetType field stored here.
				ItemVO itemVO = @global.ui.mComponentController_Zone.getComponentDataForEntityNr(id) as ItemVO;
				TargetType targetType = itemVO.getItemDefinitionVO().targetType;
				return !(TargetType.NotUsable == targetType);
			}
		}
		public override string toString() {
			return string.Format("<id={0} name={1} displayName={2} content={3} displayIcon={4} icon={5} empty={6} amount={7} quality={8} itemNumber={9}>", E.toString(id), name, displayName, content, displayIcon, icon, E.toInt(empty), E.toString(amount), E.toString(quality), E.toString(itemNumber));
		}

		/// <summary>
		/// Copies identity, names, icons, content, amount, quality, instant, itemNumber, type and
		/// tags into a new object; every other field keeps its initial value in the clone.
		/// </summary>
		public virtual ItemGVO clone() {
			ItemGVO clone;
			clone = new ItemGVO();
			clone.empty = empty;
			clone.id = id;
			clone.parentId = parentId;
			clone.name = name;
			clone.displayName = displayName;
			clone.displayIcon = displayIcon;
			clone.content = content;
			clone.amount = amount;
			clone.quality = quality;
			clone.icon = icon;
			clone.instant = instant;
			clone.itemNumber = itemNumber;
			clone.itemType = itemType;
			clone.itemTags = itemTags;

			return clone;
		}

		//来自Description
		public static ItemGVO createFromRunningItemDescription(RunningItemDescriptionVO itemDescriptionVO) {
			return createFromDescription(itemDescriptionVO);

		}
		//来自具体某件道具
		public static ItemGVO createFromItemVO(ItemVO itemVO) {
			ItemGVO itemGVO;
			itemGVO = new ItemGVO();

			itemGVO.updateFromItemVO(itemVO);
			return itemGVO;
		}

		/// <summary>
		/// Overwrites the fields from the live item and its definition; instant and itemType are
		/// left as they were, and content is built last by ItemController from the same item data.
		/// </summary>
		public virtual void updateFromItemVO(ItemVO itemVO) {
			ItemDefinitionVO itemDefinitionVO;

			itemDefinitionVO = itemVO.data.getItemDefinition();

			this.id = itemVO.entityNr;
			this.parentId = itemVO.parentEntityNr;

			this.name = itemDefinitionVO.name;
			this.displayName = itemVO.data.getDisplayName();
			
			this.displayIcon = itemVO.data.getDisplayIcon();
			this.quality = itemVO.data.itemQuality.ordinal;
			this.itemTags = itemDefinitionVO.tags;
			this.amount = flash.Object.@int(itemVO.data.amount);
			this.premium = itemVO.data.premium;
			this.canBeErased = itemVO.isDeletable();

			this.creationDate = itemVO.creationTime;
			this.tab = itemVO.getTab();
			this.inUse = itemVO.inUse;

			this.targetType = itemDefinitionVO.targetType;
			this.targetName = itemVO.data.getParameter("targetName");
			itemDefinitionId = itemDefinitionVO.id;

			content = ItemController.creatContentString(itemVO.data);
		}

		public static ItemGVO createFromDescription(ItemDescriptionVO description = null) {
			ItemDefinitionVO itemDefinitionVO;
			ItemGVO itemGVO;

			itemGVO = new ItemGVO();

			itemGVO.displayName = description.getDisplayName();
			itemGVO.displayIcon = description.getDisplayIcon();
			itemGVO.instant = description.execute;

			itemGVO.quality = description.data.itemQuality.ordinal;

			itemDefinitionVO = description.data.getItemDefinition();

			itemGVO.itemDefinitionId = itemDefinitionVO.id;
			itemGVO.itemTags = itemDefinitionVO.tags;

			itemGVO.amount = flash.Object.@int(description.getAmount());
			itemGVO.name = itemDefinitionVO.name;
			// The name is replaced by the first action's definition name unless that action is
			// "AddEffect"; with no actions the definition name stays.
			if (itemDefinitionVO.actions.Length > 0 && itemDefinitionVO.actions[0].getActionDefinition().name != "AddEffect") {
				itemGVO.name = itemDefinitionVO.actions[0].getActionDefinition().name;
			}
			itemGVO.inUse = false;

			itemGVO.content = ItemController.creatContentString(description.data);
			// Runs after every other field is filled, since it is handed the whole object.
			itemGVO.itemType = ItemController.evaluateItemType(itemGVO);

			return itemGVO;
		}

		public virtual bool hasDisplayName() {
			return displayName != null && displayName != "";
		}

		public virtual bool hasDisplayIcon() {
			return displayIcon != null && displayIcon != "";
		}

		/**
		 * 通过_zoneId来判断道具是否可用
		 * @param _zoneId
		 * @return
		 *
		 */
		public virtual bool isUseableOnZone(int _zoneId) {
			// When bit value 8 is set in the player's accountStatus, every zone is allowed and the
			// tag checks are skipped.
			if ((@global.ui.mPlayerVO.accountStatus & 8) != 0) {
				return true;
			}

			if (_zoneId < 0) // on NPC
			{
				return hasTag(ItemTag.OnNpc);
			}

			// The player's own zone accepts any item; other non-negative zone ids fall through to
			// the OnFriend tag.
			if (_zoneId == @global.ui.mPlayerVO.playerID)
			{
				return true;
			}

			// on friend
			return hasTag(ItemTag.OnFriend);
		}

		public virtual bool hasTag(ItemTag _itemTag) {

			// Tests the bit at the tag's ordinal: with ordinal 3 the mask is 1 << 3 = 8, so
			// itemTags 12 (binary 1100) has the tag and itemTags 4 does not.
			if ((itemTags & 1 << _itemTag.ordinal) > 0) {
				return true;
			}

			return false;
		}

		public int type {
			get {
				if (overrideFlyTarget != -1) {
					return overrideFlyTarget;
				}

				return FlyoutManager.getFlyoutTarget(content, itemName, amount);
			}
		}

		public flash.display.DisplayObject display {
			get {
				flash.display.Bitmap bitmap;
				// Without a displayIcon the bitmap comes from the goods icons, named by the second
				// colon segment of content.
				if (displayIcon != null && displayIcon.Length > 0) {

					bitmap = AssetManager.getItemBitmapFor(displayIcon);
				}else{
					
					bitmap = AssetManager.getGoodIcon(flash.Object.@string(flash.String.split(content, ":")[1]));
				}

				if (xPos != -1 && yPos != -1)
				{
					bitmap.x = xPos;
					bitmap.y = yPos;
				}

				return bitmap;
			}
		}

		public virtual void displayPos(int x, int y) {
			xPos = x;
			yPos = y;
		}

		public string itemName {
			get {
				return content;
			}
		}

		public int amount {
			get {
				return this._amount;
			}
			set {
				this._amount = value;
			}
		}
		/**
		 * 道具在背包中的可见性（是否显示）
		 * @return
		 *
		 */
		public virtual bool isVisibleInInventory() {
			// Items with a parent id above zero are hidden, as are items not usable on the
			// currently visible zone and items in use; only items passing all three checks show.
			if (parentId > 0) {
				return false;
			}

			if (!isUseableOnZone(@global.ui.mVisibleZoneId)) {
				return false;
			}

			if (inUse) {
				return false;
			}

			return true;
		}

		public virtual string getParameter(int paramIndex) {
			flash.Array contentElement;

			// Segments count from 0, so for content "a:b" index 0 gives "a" and index 1 gives "b".
			contentElement = flash.String.split(content, ":");

			return flash.Object.@string(contentElement[paramIndex]);
		}
	}
}
