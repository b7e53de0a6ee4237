/*
 * Turns server avatar data into the GUI's avatar model and the asset descriptions the avatar
 * creator draws, and sends edits back to the server. setAvatarPartData must run first: it builds
 * the part definitions by id and the category list. setPlayerAvatar and saveAvatar then fill the
 * stored AvatarGVO, and the asset methods read it. Hues are paired with the server's item list by
 * position, not by id, both when read (setPlayerAvatar, getPlayerAvatar) and when written back
 * (saveColorsToVO). The static instance points at the most recently constructed proxy.
 */
namespace com.alvoria.anno.gui.model
{
	using com.alvoria.anno.avatar;
	using com.alvoria.anno.communication;
	using com.alvoria.anno.components;
	using com.alvoria.anno.gui.model.vo;
	using com.alvoria.anno.gui.utils;
	
	using AOT.Avatar;
	
	using mx.collections;
	
	using PureMVC.Patterns;
	
	using System;
	using System.Collections.Generic;
	
	using flash.utils;
	
    public class AvatarProxy : Proxy
    {
        private const string AVATAR_GENDER_BOTH = "BOTH";

        public const string NAME = "AvatarProxy";

        /// <summary>
        /// Part definitions keyed by part id, filled by setAvatarPartData and looked up by
        /// setPlayerAvatar. Entries are overwritten per id but never removed.
        /// </summary>
        private Dictionary<int, AvatarPartGVO> _definitions = new Dictionary<int, AvatarPartGVO>();

        /// <summary>
        /// Set by the constructor, so getInstance returns the last proxy created, or null before
        /// any exists.
        /// </summary>
        private static AvatarProxy mInstance = null;

        private ArrayCollection _categories;

        private AvatarGVO _avatar;

		public AvatarProxy()
			: base(NAME)
		{
			AvatarProxy.mInstance = this;
		}

        /// <summary>
        /// Rebuilds the stored avatar from a server AvatarVO. Each item whose id has a definition
        /// gets the hue of the item at the same position and is applied to the new AvatarGVO. Items
        /// without a definition are skipped but still advance the index, so positions stay aligned.
        /// An empty item list leaves the previous avatar in place.
        /// </summary>
        public virtual void setPlayerAvatar(AvatarVO  avatar)
        {
            var  avatarItem = null as AvatarItemVO;
			var  avatarPartDefinition = null as AvatarPartGVO;
            List<AvatarItemVO>  avatarInternalList = avatar.avatarItemVOs.getInternalList();
            if (avatar.avatarItemVOs.Length > 0)
            {
                this._avatar = new AvatarGVO();
                this._avatar.gender = avatar.gender;
                this._avatar.playerName = global.ui.mPlayerVO.name;
                var index = 0;
				List<AvatarItemVO>.Enumerator e = flash.Object.GetForEachEnumerator<AvatarItemVO>(avatar.avatarItemVOs);
				while(flash.Object.GetValueFromEnumerator(ref e, ref avatarItem))
                {
                    if (this._definitions.TryGetValue(avatarItem.id, out avatarPartDefinition))
                    {
                        if (avatarInternalList != null && index < avatarInternalList.Count && avatarInternalList[index] != null)
                        {
                            // The hue is written onto the shared definition object in
                            // _definitions, so it stays there for later readers of that
                            // definition.
                            avatarPartDefinition.hue = avatarInternalList[index].hue;
                        }
                        this._avatar.applyPart(avatarPartDefinition);
                    }
                    index++;
                }
            }


        }

        /// <summary>
        /// Builds the creator's description of the current avatar, one category per applied part.
        /// Returns null when the zone has no avatar component, the component has no items, or no
        /// avatar has been stored yet.
        /// </summary>
        public AvatarAssetDescription getPlayerAvatar(AvatarPartUnlockTable  unlockTable)
        {
            AvatarVO  avatar = (global.ui.mComponentController_Zone.getFirstComponentData(ComponentTypes.AVATAR)) as AvatarVO;
            if (avatar == null)
            {
                return null;
            }
            List<AvatarItemVO>  avatarInternalList = avatar.avatarItemVOs.getInternalList();
            if (avatarInternalList.Count == 0)
            {
                return null;
            }
            var  currentAvatar = this.getPlayerAvatar();
            if (currentAvatar == null)
            {
                return null;
            }
            AvatarAssetDescription  avatarAssetDescription = new AvatarAssetDescription();
            avatarAssetDescription.gender = currentAvatar.gender;
            var  partKeys = currentAvatar.appliedParts.getKeys();
			avatarAssetDescription.categories = new AvatarAssetCategoryDescription[partKeys.Count];
			var index = 0;
            // Categories follow the key order of appliedParts, and each takes its hue from the
            // server item at the same index; when the list is shorter, the remaining parts get hue
            // 0.
            foreach (var  key in  partKeys)
            {
                AvatarPartGVO  partGVO = currentAvatar.appliedParts[key] as AvatarPartGVO;
                System.String  category = key as System.String;
                System.Double  hueShift = 0;
                if (avatarInternalList != null && index < avatarInternalList.Count && avatarInternalList[index] != null)
                {
                    hueShift = avatarInternalList[index].hue;
                }
                System.String  visibility = partGVO.visibility;
                avatarAssetDescription.categories[index] = this.getAssetDescription(unlockTable, partGVO, category, hueShift, visibility);
                index++;
            }

            return avatarAssetDescription;

        }

        /// <summary>
        /// Lists the selectable parts of one category for a gender. category is a position in
        /// getCategories(), whose order comes from setAvatarPartData. Parts marked "BOTH" match
        /// every gender, and hues are always 0.
        /// </summary>
        public List<AvatarAssetCategoryDescription> getAssetsForCategory(AvatarPartUnlockTable  unlockTable, AvatarGender gender, int  category)
        {
            List<AvatarAssetCategoryDescription>  returnList = new List<AvatarAssetCategoryDescription>();
            var  categories = this.getCategories();
            AvatarCategoryGVO  categoryGvo = categories.getItemAt(category) as AvatarCategoryGVO;
            for (var i = 0; i < categoryGvo.items.length; i++)
            {
                AvatarPartGVO  itemGVO = categoryGvo.items.getItemAt(i) as AvatarPartGVO;
                if (itemGVO.gender == gender.name || itemGVO.gender == AVATAR_GENDER_BOTH)
                {
                    AvatarAssetCategoryDescription  assetDescription = this.getAssetDescription(unlockTable, itemGVO, categoryGvo.displayName, 0, itemGVO.visibility);
                    returnList.Add(assetDescription);
                }
            }
            // For category indexes 7 and 9, a copy of the first entry, flagged as the none object,
            // is put at the front, so the list grows by one.
            if (category == 7 || category == 9)
            {
                returnList.Insert(0, returnList[0].deepcopyAsNoneObject());
                returnList[0].isNoneObjectInAvatarCreatorCategoryList = true;
            }
            return returnList;
        }

        /// <summary>
        /// Copies the edited hue of each description category into the zone avatar component's
        /// items by position. Extra categories, null categories and null items are skipped. Nothing
        /// is sent to the server here.
        /// </summary>
        public void saveColorsToVO(AvatarAssetDescription description)
        {
            AvatarVO  avatar = (global.ui.mComponentController_Zone.getFirstComponentData(ComponentTypes.AVATAR)) as AvatarVO;
            if (avatar == null)
            {
                return;
            }
            var  avatarInternalList = avatar.avatarItemVOs.getInternalList();
            if (avatarInternalList.Count == 0)
            {
                return;
            }
            for (var index = 0;index < description.categories.Length;index++)
            {
                if (index < avatarInternalList.Count && avatarInternalList[index] != null && description.categories[index] != null)
                {
                    avatarInternalList[index].hue = description.categories[index].hueShift;
                }
            }
         }
        /// <summary>
        /// Collects the part's first two layer names plus its other fields, and the event
        /// visibility from the unlock table, into one category description.
        /// </summary>
        private AvatarAssetCategoryDescription getAssetDescription(AvatarPartUnlockTable  unlockTable, AvatarPartGVO  partGvo, System.String  category, System.Double  hueShift, System.String  visibility)
        {
            System.String  firstLayerGraphicsName = this.getLayerName(0, partGvo.layers);
            System.String  secondLayerGraphicsName = this.getLayerName(1, partGvo.layers);
            return new AOT.Avatar.AvatarAssetCategoryDescription(category, firstLayerGraphicsName, secondLayerGraphicsName, partGvo.id, partGvo.excludeCategoryName, partGvo.displayName, partGvo.remove, unlockTable.eventPartVisiblity, hueShift, visibility, partGvo.horizontalMoveLimit, partGvo.toolTip);
        }

        /// <summary>
        /// Returns null when layers is null, the index is out of range, the entry is not an
        /// AvatarLayerGVO, or its graphics name ends in "_right". Otherwise the name has slashes
        /// turned into underscores, e.g. "hair/long" becomes "hair_long".
        /// </summary>
        private System.String getLayerName(System.Int32 layerIdx, mx.collections.ArrayCollection  layers)
        {
            System.String  layerName = null;
            if (layers != null && layerIdx >= 0 && layerIdx < layers.length)
            {
                var  layerGvo = layers.getItemAt(layerIdx) as AvatarLayerGVO;
                if (layerGvo != null && !layerGvo.graphicsName.EndsWith("_right"))
                {
                    layerName = this.gfxNameToInternalName(layerGvo.graphicsName);
                }
            }
            return layerName;
        }

        private System.String gfxNameToInternalName(System.String  s)
        {
            return s.Replace('/', '_');
        }

        public static AvatarProxy getInstance()
        {
            return AvatarProxy.mInstance;
        }
        
        /// <summary>
        /// The two enums list the steps in different orders, so values are converted by name here,
        /// not by casting. SELECT_NECKLACE_OR_BEARD maps to SELECT_FACIALHAIR and SELECT_CLOTHING
        /// to SELECT_CLOTH.
        /// </summary>
        public static AvatarCreatorServerStateOrder getServerStateForState(AvatarCreatorState state)
        {
            switch (state)
            {
			case AvatarCreatorState.SELECT_HEAD:
				return AvatarCreatorServerStateOrder.SELECT_HEAD;
			case AvatarCreatorState.SELECT_EYES:
				return AvatarCreatorServerStateOrder.SELECT_EYES;
			case AvatarCreatorState.SELECT_EYEBROWS:
				return AvatarCreatorServerStateOrder.SELECT_EYEBROWS;
			case AvatarCreatorState.SELECT_NOSE:
				return AvatarCreatorServerStateOrder.SELECT_NOSE;
			case AvatarCreatorState.SELECT_MOUTH:
				return AvatarCreatorServerStateOrder.SELECT_MOUTH;
			case AvatarCreatorState.SELECT_HAIR:
				return AvatarCreatorServerStateOrder.SELECT_HAIR;
			case AvatarCreatorState.SELECT_NECKLACE_OR_BEARD:
				return AvatarCreatorServerStateOrder.SELECT_FACIALHAIR;
			case AvatarCreatorState.SELECT_CLOTHING:
				return AvatarCreatorServerStateOrder.SELECT_CLOTH;
			case AvatarCreatorState.SELECT_HAT:
				return AvatarCreatorServerStateOrder.SELECT_HAT;
			case AvatarCreatorState.SELECT_TITLE:
				return AvatarCreatorServerStateOrder.SELECT_TITLE;
			}
			// Gender selection, summary, ERROR and DISABLED have no server step and land here.
			return AvatarCreatorServerStateOrder.SELECT_ERROR;
        }
        
        /// <summary>
        /// Inverse of getServerStateForState; SELECT_ERROR falls through to ERROR.
        /// </summary>
        public static AvatarCreatorState getStateForServerState(AvatarCreatorServerStateOrder state)
        {
            switch (state)
            {
			case AvatarCreatorServerStateOrder.SELECT_HEAD:
				return AvatarCreatorState.SELECT_HEAD;
			case AvatarCreatorServerStateOrder.SELECT_EYES:
				return AvatarCreatorState.SELECT_EYES;
			case AvatarCreatorServerStateOrder.SELECT_EYEBROWS:
				return AvatarCreatorState.SELECT_EYEBROWS;
			case AvatarCreatorServerStateOrder.SELECT_NOSE:
				return AvatarCreatorState.SELECT_NOSE;
			case AvatarCreatorServerStateOrder.SELECT_MOUTH:
				return AvatarCreatorState.SELECT_MOUTH;
			case AvatarCreatorServerStateOrder.SELECT_HAIR:
				return AvatarCreatorState.SELECT_HAIR;
			case AvatarCreatorServerStateOrder.SELECT_FACIALHAIR:
				return AvatarCreatorState.SELECT_NECKLACE_OR_BEARD;
			case AvatarCreatorServerStateOrder.SELECT_CLOTH:
				return AvatarCreatorState.SELECT_CLOTHING;
			case AvatarCreatorServerStateOrder.SELECT_HAT:
				return AvatarCreatorState.SELECT_HAT;
			case AvatarCreatorServerStateOrder.SELECT_TITLE:
				return AvatarCreatorState.SELECT_TITLE;
			}
			return AvatarCreatorState.ERROR;
        }

        /// <summary>
        /// Replaces the category list with one entry per value in categories, then wraps each part
        /// definition, stores it by id and adds it to the first category whose name equals its
        /// category. Categories must be built before the definition loop so that matching can find
        /// them. A definition with no matching category is only reachable through _definitions.
        /// </summary>
        public virtual void setAvatarPartData(Dictionary  categories, flash.Vector<AvatarPartDefinitionVO>  avatarPartDefinitions, Dictionary  layerNames)
        {
            var  categoryVO = null as AvatarCategoryVO;
            var  categoryGVO = null as AvatarCategoryGVO;
            var  defintionVO = null as AvatarPartDefinitionVO;
            var  definitionGVO = null as AvatarPartGVO;
            var  currentCategory = null as AvatarCategoryGVO;
            this._categories = new ArrayCollection();
            
			flash.ValuesEnumerator<object> categoriesEnumerator = flash.Object.GetForEachEnumerator(categories);
			while(flash.Object.GetValueFromEnumerator(ref categoriesEnumerator, ref categoryVO))
            {
                categoryGVO = new AvatarCategoryGVO().init(categoryVO);
                this._categories.addItem(categoryGVO);
            }
            
			List<AvatarPartDefinitionVO>.Enumerator avatarPartDefinitionsEnumerator = flash.Object.GetForEachEnumerator<AvatarPartDefinitionVO>(avatarPartDefinitions);
			while(flash.Object.GetValueFromEnumerator(ref avatarPartDefinitionsEnumerator, ref defintionVO))
            {
                definitionGVO = new AvatarPartGVO().init(defintionVO);
                this._definitions[definitionGVO.id] = definitionGVO;
                {
                    List<object>.Enumerator categoryListEnumerator = flash.Object.GetForEachEnumerator(this._categories);
                    while (flash.Object.GetValueFromEnumerator(ref categoryListEnumerator, ref currentCategory))
                    {
                        if (currentCategory.name == definitionGVO.category)
                        {
                            currentCategory.items.addItem(definitionGVO);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores the given avatar as the current one, then sends one item per applied part (id,
        /// position and hue) to the server as an avatar change. The stored avatar is replaced
        /// before any server reply.
        /// </summary>
        public virtual void saveAvatar(AvatarGVO avatar)
        {
            var  avatarVO = null as AvatarVO;
            var  avatarPart = null as AvatarPartGVO;
            var  avatarItem = null as AvatarItemVO;
            this._avatar = avatar;
            avatarVO = new AvatarVO();
            avatarVO.gender = avatar.gender;
			flash.ValuesEnumerator<object> avatarPartEnumerator = flash.Object.GetForEachEnumerator(avatar.appliedParts);
			while(flash.Object.GetValueFromEnumerator(ref avatarPartEnumerator, ref avatarPart))
            {
                avatarItem = new AvatarItemVO();
                avatarItem.id = avatarPart.id;
                avatarItem.x = avatarPart.x;
                avatarItem.y = avatarPart.y;
                avatarItem.hue = avatarPart.hue;
                avatarVO.avatarItemVOs.push(avatarItem);
			}
            // Sent with the player's id and the visible island id.
            global.ui.sendServerAction(COMMAND.ANNO_AVATAR_CHANGE, global.ui.mPlayerVO.playerID, global.ui.mVisibleIslandId, 0, avatarVO);
		}

        public virtual ArrayCollection getCategories()
        {
            return this._categories;
        }

        public virtual System.String getAvatarTitle()
        {
			// flash.Object.@bool is false when no avatar is stored, so callers get an empty
			// string, not a null dereference.
			if(!flash.Object.@bool(this._avatar))
				return string.Empty;
			return this._avatar.title;
		}

        public virtual System.String getAvatarGender()
        {
			if(!flash.Object.@bool(this._avatar))
				return string.Empty;
			return this._avatar.gender.name;
		}

        public virtual AvatarGVO getPlayerAvatar()
        {
            return this._avatar;
        }
        
        public enum AvatarCreatorState
        {
            SELECT_GENDER,
            SELECT_HEAD,
            SELECT_EYES,
            SELECT_EYEBROWS,
            SELECT_NOSE,
            SELECT_MOUTH,
            SELECT_HAIR,
            SELECT_NECKLACE_OR_BEARD,
            SELECT_CLOTHING,
            SELECT_HAT,
            SELECT_TITLE,
            SELECT_SUMMARY,
            ERROR,
            DISABLED
        }
        
        /// <summary>
        /// Member order differs from AvatarCreatorState: eyebrows come after hair and facial hair
        /// after title.
        /// </summary>
        public enum AvatarCreatorServerStateOrder
        {
            SELECT_HEAD,
            SELECT_EYES,
            SELECT_NOSE,
            SELECT_MOUTH,
            SELECT_HAIR,
            SELECT_EYEBROWS,
            SELECT_CLOTH,
            SELECT_HAT,
            SELECT_TITLE,
            SELECT_FACIALHAIR,
            SELECT_ERROR
        }
    }
}
