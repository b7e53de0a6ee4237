/*
 * Queues resource gains from quest rewards, level-ups, shop purchases, inventory, buildings and
 * item producers, and plays one fly-in animation per queued gain. Each entry point turns its input
 * into an icon, amount, format type, type name and GainType, then enqueues it through
 * addGainResource, which filters by type and amount. show starts a single coroutine that waits
 * until timeToPlayAnimation allows it. The coroutine then dequeues entries one by one, sets the
 * counter and icon, and stretches transformTo between two registered positions before playing the
 * chosen clip. Once the queue is empty the view hides, which also clears anything left.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using com.alvoria.anno.component;
using com.alvoria.anno.components;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.item;
using com.alvoria.anno.quest;
using com.alvoria.util;

using RalroTix;
using RalroTix.Gui;

using AOT.Views;
using AOT.Views.Util;
using AOT.Gui;

using G = com.alvoria.anno.@global;


public class GainResourcesView : UiViewBehaviour
{
	/// <summary>
	/// The ordinals index the six-element positions array, so an added member would index past its
	/// end.
	/// </summary>
	public enum GainPositionType
	{
		POSITION_CENTER,
		POSITION_SHOP,
		POSITION_PLAYERLEVEL,
		POSITION_CREDIT,
		POSITION_CITYLEVEL,
		POSITION_CHAT
	}
	
	public enum GainType
	{
		DEFAULT,
		FROM_INVENTORY,
		TO_BUILDING,
		FROM_BUILDING,
		FROM_ITEM_PRODUCER
	}
	
	[Serializable]
	public class GainAnimation
	{
		public AnimationClip animationClip;
		public GainPositionType startPointType;
		public GainPositionType endPointType;
	}

	
	#region Fields

	public UILabel itemCounter;
	public IconHolder itemIcon;
    public Animation anim;
	public GainAnimation goodsAnimation;
	public GainAnimation experienceAnimation;
	public GainAnimation rubiesAnimation;
	public GainAnimation coinsAnimation;
	public GainAnimation goodsFromInventoryAnimation;
	public GainAnimation coinsFromInventoryAnimation;
	public GainAnimation rubiesToBuildingAnimation;
	public GainAnimation goodsFromBuilding;
	public Transform transformTo;
	public Transform transformBack;
	
	#endregion Fields

	private const string RUBIES = "AddRubies";
	private const string GOODS = "AddGood";
	private const string COINS = "AddCoins";
	private const string EXPERIENCE = "AddXP";
	
	private bool mQueueActive = false;
	/// <summary>
	/// Lets playAnimations start without waiting for the HUD or the quest reward view; it is true
	/// only for TO_BUILDING and FROM_BUILDING gains.
	/// </summary>
	private bool mSkipWait = false;
	private Vector3[] positions = new Vector3[6];
	
	
	private readonly Queue<GainResource> mGainResourceQueue = new Queue<GainResource>();	
	/// <summary>
	/// Only these type names are queued, unless the gain comes from an item producer.
	/// </summary>
	private readonly string[] mAcceptTypes = 
	{
		RUBIES, 
		GOODS, 
		COINS, 
		EXPERIENCE
	};
	
	public void onGainFromQuest(QuestGVO quest)
	{
		
		if (quest == null || quest.reward == null) {
			return;
		}		
		
		// Each reward entry's type goes in as the format type, and its name as the type string
		// that addGainResource filters on.
		var questRewardList = quest.reward.getInternalList();
		for(int i = 0; i < questRewardList.Count; i++)
		{
			var rewardEntry = (RewardEntryVO) questRewardList[i];
			var resourceIcon = QuestRewardItemView.getResourceIconName(rewardEntry);
			addGainResource(resourceIcon, rewardEntry.amount, rewardEntry.type, rewardEntry.name, GainType.DEFAULT);
		}
	}
	
	public void onGainFromLevelUp(RunningQuestVO levelUp) {
		var entityNr = levelUp.entityNr;
		// Level-up rewards are read from the ITEM_DESCRIPTION children of the level-up entity;
		// entries that createRewardDescription turns into null are skipped.
		List<ComponentVO> questDescrList = G.ui.mComponentController_Zone.getChildren(ComponentTypes.ITEM_DESCRIPTION, entityNr).getInternalList();
		for(int i = 0; i < questDescrList.Count ; i++) {
			var rewardEntry = QuestSystemProxy.createRewardDescription((RunningItemDescriptionVO)questDescrList[i]);
			if (rewardEntry != null) {
				var resourceIcon = QuestRewardItemView.getResourceIconName(rewardEntry);
				addGainResource(resourceIcon, rewardEntry.amount, rewardEntry.type, rewardEntry.name, GainType.DEFAULT);
			}
		}		
	}
	
	public void onGainFromInventory(ItemGVO item)
	{
		if(item != null)
		{
			addItemInternal(item, null, GainType.FROM_INVENTORY);
		}
	}
	
	public void onGainFromShop(ShopItemGVO shopItem)
	{
		if (shopItem != null && shopItem.itemDescriptions != null) {
			var item = shopItem.itemDescriptions;
			addItemInternal(item, shopItem.iconName, GainType.DEFAULT);
		}
	}
	
	public void onUseItemsOnBuilding(ItemGVO item)
	{
		if(item != null)
		{
			addItemInternal(item, null, GainType.TO_BUILDING);
		}
	}
	
	public void onGainFromBuilding(ItemGVO item)
	{
		if(item != null)
		{
			addItemInternal(item, null, GainType.FROM_BUILDING);
		}
	}
	
	public void onGainFromItemProducer(ItemGVO item) {
		if(item != null)
		{
			addItemInternal(item, null, GainType.FROM_ITEM_PRODUCER);
		}		
	}
	
	private void addItemInternal(ItemGVO item, string defaultIcon, GainType gainType)
	{
		var resourceIcon = string.Empty;
		
		// Inventory and item-producer gains take the icon from iconName() and the count from
		// amount; all other gains use icon and itemNumber. The shop passes its own iconName as the
		// fallback when the item has none.
		if(gainType == GainType.FROM_INVENTORY || gainType == GainType.FROM_ITEM_PRODUCER)
		{
			resourceIcon = (item.iconName() ?? defaultIcon);
		}
		else
		{
			resourceIcon = (item.icon ?? defaultIcon);
		}
		if(resourceIcon != null)
		{
			resourceIcon = StringUtil.camelCaseToLowerCase(resourceIcon);
		}			
		
		var formatType = 0;
		// Rubies use format type 3 and everything else uses 0; the value only goes on to
		// setCostText.
		if(item.name == RUBIES)
		{
			formatType = 3;
		}
		
		int itemAmount;
		if(gainType == GainType.FROM_INVENTORY || gainType == GainType.FROM_ITEM_PRODUCER){
			itemAmount = item.amount;
		}
		else {
			itemAmount = item.itemNumber;
		}
		
		addGainResource(resourceIcon, itemAmount, formatType, item.name, gainType);
	}
	
	private void addGainResource(string resourceIcon, double amount, int formatType, string type, GainType gainType)
	{
		// Example: AddCoins with amount 50 is queued, while AddCoins with amount 0, or any unknown
		// type, is dropped. FROM_ITEM_PRODUCER entries are the exception and are queued whatever
		// their type or amount. mSkipWait is taken from the first entry added to an empty queue.
		if(mAcceptTypes.contains(type) && amount > 0)
		{
			if(mGainResourceQueue.Count == 0)
			{
				mSkipWait = skipWaitForGainType(gainType);
			}
			mGainResourceQueue.Enqueue(new GainResource(resourceIcon, amount, formatType, type, gainType));
		}
		else if(gainType == GainType.FROM_ITEM_PRODUCER) // Allow iwp, imp, inp to get checked up
		{
			if(mGainResourceQueue.Count == 0)
			{
				mSkipWait = skipWaitForGainType(gainType);
			}
			mGainResourceQueue.Enqueue(new GainResource(resourceIcon, amount, formatType, type, gainType));
		}
	}
	
	private bool skipWaitForGainType(GainType gainType)
	{
		return gainType == GainType.FROM_BUILDING || gainType == GainType.TO_BUILDING;
	}
	
	private struct GainResource
	{
		public readonly string resourceIcon;
		public readonly double amount;
		public readonly int formatType;
		public readonly string type;
		public readonly GainType gainType;
		
		public GainResource(string _resourceIcon, double _amount, int _formatType, string _type, GainType _gainType)
		{
			resourceIcon = _resourceIcon;
			amount = _amount;
			formatType = _formatType;
			type = _type;
			gainType = _gainType;
		}
	
	}
	
	private bool addNextWaitingGain()
	{
		bool gainInitialized = false;
		// mSkipWait is cleared first and set again by initializeGain only when an animation was
		// found. Returns false when the queue is empty or no animation matches.
		mSkipWait = false;
		if(mGainResourceQueue.Count > 0)
		{
			var gainResource = mGainResourceQueue.Dequeue();
			gainInitialized = initializeGain( gainResource.resourceIcon, gainResource.amount, gainResource.formatType, gainResource.type, gainResource.gainType );
		}
		return gainInitialized;
	}
	
	private bool initializeGain(string resourceIcon, double amount, int formatType, string type, GainType gainType)
	{
		var initializedGain = false;
		if(!ReferenceEquals(itemCounter, null))
		{
			itemCounter.setCostText(amount, formatType);
		}
		
		if(!ReferenceEquals(itemIcon, null))
		{
			itemIcon.setIcon(resourceIcon);
		}		
		
		var gainAnimation = getGainAnimation(type, gainType);
		if(gainAnimation != null)
		{
			selectGainAnimation(gainAnimation);	
			mSkipWait = skipWaitForGainType(gainType);
			initializedGain = true;
		}
		return initializedGain;
	}

	void selectGainAnimation(GainAnimation gainAnimation)
	{
		anim.clip = gainAnimation.animationClip; 
		
		// Stretches transformTo between the two registered points: it is scaled by end minus start
		// and placed at start, and transformBack gets the inverse scale. Example: start (100, 50)
		// and end (300, 250) give scale (200, 200, 1) at (100, 50) and a back-scale of (0.005,
		// 0.005, 1). If start and end share an x or y, that component is 0 and its reciprocal is
		// infinity.
		Vector3 transition = positions[(int)gainAnimation.endPointType] - positions[(int)gainAnimation.startPointType];
		transition.z = 1;
		
		Vector3 transitionTo = positions[(int)gainAnimation.startPointType];
		Vector3 transitionBack = new Vector3(); 	
		transitionBack.x = 1 / transition.x;
		transitionBack.y = 1 / transition.y;
		transitionBack.z = 1 / transition.z;
		
		transformTo.localScale = transition;
		transformTo.localPosition = transitionTo;	
		transformBack.localScale = transitionBack;
	}

	GainAnimation getGainAnimation(string type, GainType gainType)
	{
		// Picks a clip by type and source. Goods split into from inventory, from a building or
		// producer, or default. Coins split into from inventory or producer versus others, and
		// rubies into to a building versus others. Experience always uses the same clip. Other
		// type names get past the filter only from item producers, and they use goodsAnimation.
		GainAnimation gainAnimation = null;
		switch(type)
		{
			case GOODS:
				switch(gainType)
				{
					case GainType.FROM_INVENTORY:
						gainAnimation = goodsFromInventoryAnimation;
						break;
						
					case GainType.FROM_BUILDING:
						gainAnimation = goodsFromBuilding;
						break;
						
					case GainType.FROM_ITEM_PRODUCER:
						gainAnimation = goodsFromBuilding;
						break;
						
					default:
						gainAnimation = goodsAnimation;
						break;
				}
				break;
			
			case COINS:
				gainAnimation = (gainType == GainType.FROM_INVENTORY || gainType == GainType.FROM_ITEM_PRODUCER) ? coinsFromInventoryAnimation : coinsAnimation;
				break;

			case EXPERIENCE:
				gainAnimation = experienceAnimation;
				break;
				
			case RUBIES:
				gainAnimation = gainType == GainType.TO_BUILDING ? rubiesToBuildingAnimation : rubiesAnimation;
				break;
			
			default:
				if(gainType == GainType.FROM_ITEM_PRODUCER) {
					gainAnimation = goodsAnimation;
				} 
                else
                {
					gainAnimation = gainType == GainType.FROM_INVENTORY ? goodsFromInventoryAnimation : goodsAnimation;
				}
				break;
		}
		return gainAnimation;
	}

    public void registerGainPosition(GainPositionType positionType, Vector3 position)
    {
		positions[(int)positionType] = position;
	}

    public override void show()
    {
        // Keeps repeated show calls from starting a second coroutine while one is still draining
        // the queue.
        if ( mQueueActive )
        {
            return;
        }
        mQueueActive = true;
        RalroTix.E.startCoroutine(playAnimations());
    }

    System.Collections.IEnumerator playAnimations()
    {
        while ( !timeToPlayAnimation() )
        {
            yield return null;
        }

        if(!ReferenceEquals(loadingRoot,null))
		{
			loadingRoot.SetActive(true);
		}
		
        // Entries added while this loop runs are played too, because Count is checked on each
        // pass. An entry with no matching animation, or with anim missing, is skipped without
        // waiting.
        while ( mGainResourceQueue.Count > 0 )
        {
            if ( addNextWaitingGain() )
				
			{
			
			if(!ReferenceEquals(anim,null))
				
				{
					anim.Play();
					while ( anim.isPlaying ) {
						yield return null;
					}
				}
			}
        }

        hide();
        mQueueActive = false;
    }

    bool timeToPlayAnimation()
    {	
	
        // Playback waits until the HUD or the quest reward view is shown, unless the first queued
        // gain set mSkipWait.
        return mSkipWait || UiView.HUD.isShown() || UiView.QUEST_REWARD.isShown();
    }
	
    public override void hide()
    {
        mGainResourceQueue.Clear();
		if(!ReferenceEquals(anim,null))
		{
			anim.Stop();
		}
		if(!ReferenceEquals(loadingRoot,null))
		{
			loadingRoot.SetActive(false);
		}
    }
}
