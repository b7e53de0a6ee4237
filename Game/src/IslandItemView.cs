/*
 * Drives one row of the island list. setup must run first: it finds the enclosing drag panel,
 * hooks table repositioning and starts a one-second timer when an expiration label exists. update
 * then stores the island, initializes the countdown for explored islands and fills the name, size,
 * icon, resources and fertilities. It also sets the buy, in-table expiry and colonize visibility
 * before reactivating the row. Selection is staged: press lifts panel restriction and re-applies
 * it after a delay unless onSelect cancels that, onSelect schedules a delayed expand, and
 * onDeselect cancels both and collapses. Whenever a button's visibility changes, the background
 * tween's expanded height is recomputed.
 */
using AOT;
using AOT.Gui;
using AOT.Mediators;
using AOT.Views;
using AOT.Views.Util;


using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.gui.view.game.vo;

using flash.events;
using flash.utils;

using RalroTix;
using RalroTix.Gui;

using PureMVC.Interfaces;

using System;
using System.Collections.Generic;

using UnityEngine;

public class IslandItemView : MonoBehaviour, IItemView<IslandGVO> {
  // UI-Funktionalität

  private UIDraggablePanel mDragPanel;

  // Model

  private IslandGVO mIsland;
  /// <summary>
  /// Created only when expirationTimeLabel exists; with a repeat count of 0 it ticks every 1000 ms
  /// until stopped.
  /// </summary>
  private Timer mTickTimer;
  /// <summary>
  /// Milliseconds; decremented by the timer for pending islands and recomputed from the ship while
  /// colonizing.
  /// </summary>
  private double mTimeLeft;

  // Labels

  public UILabel nameLabel;
  public UILabel sizeLabel;
  public UILabel expirationTimeLabel;
  public UILabel expirationTimeInTableLabel;
  public GameObject expirationTimeInTableObject;
  public UILabel pendingCostLabel;

  // Buttons

  public GameObject buyPendingIslandButton;
  public GameObject abandonIslandButton;
  public GameObject colonizeButton;

  // Icons

  public IconHolder islandIcon;

  // Ressourcenliste

  [Serializable]
  public class ResourceItemHolder : ItemHolder<CostItemView, IslandResourceGVO> { }
  public ResourceItemHolder resources;

  // Fruchtbarkeitsliste
  [Serializable]
  public class FertilityItemHolder : ItemHolder<CostItemView, string> { }
  public FertilityItemHolder fertilities;

  // Animationen

  public ExpanderCollapser expanderCollapser;
  public ButtonDragPanelContentFocus focus;
  public TweenScale listItemBG;
  public TableBounds tableBounds;
  public float tableResizeOffset;

  // Konstanten

  public Color labelColor;
  public Color nonAffordableLabelColor;
  /// <summary>
  /// Shared delay for re-applying panel restriction after press and for the deferred expand after
  /// select.
  /// </summary>
  public float HIGHLIGHT_DELAY_SECONDS = 0.25f;

  #region ITableItemView

  public int slotIndex {
    get { return island.position; }
  }

  #endregion


  // ------------------
  // Konstruktionsphase
  // ------------------

  #region Behavior

  public ItemController itemController { get; set; }
  IIslandItemViewParent parent { get { return itemController.getParent<IIslandItemViewParent>(); } }

    bool isIslandColonized
    {
        // True only while colonizing with a ship assigned, which updateTimeLeftWhenColonizing
        // relies on to read the ship's times.
        get { return mIsland.colonizingInProgress && null != mIsland.colonizingShip; }
    }

  bool isExploredIsland {
    get { return IslandScreenDefines.IslandState.EXPLORED == mIsland.islandState; }
  }

  RubyMediator rubyMediator {
    get { return (RubyMediator)ApplicationFacade.instance.retrieveMediator("RubyMediator"); }
  }

  bool canBeBought {
    // Equal amounts count as affordable; this decides both the cost label color and whether
    // buyPending opens the shop.
    get { return rubyMediator.hardCurrency >= island.instantBuyCost; }
  }

  public void setup()
  {
    // press, release, onExpand and deferredHighLight all dereference mDragPanel, so setup must
    // precede them.
    mDragPanel = NGUITools.FindInParents<UIDraggablePanel>(gameObject);

    // register for table reposition
    if(tableBounds != null) {
      tableBounds.onReposition += updateTweenerDimensions;
    }

    setupExpirationTimer();
  }

  private void setupExpirationTimer()
  {
    if (null != expirationTimeLabel)
    {
      mTickTimer = new Timer(1000.0, 0);
      mTickTimer.addEventListener("timer", onTimer, false, 0, false);
      mTickTimer.start();
    }
  }

  public IslandGVO island
  {
    get { return mIsland; }
  }

  private void onTimer(TimerEvent _event)
  {
    // Ticks are ignored unless the island is explored, so the labels keep their last text.
    if (!isExploredIsland)
    {
      return;
    }

    if (isIslandColonized)
    {
      setColonizingTimeLeft();
    }
    else
    {
      setPendingTimeLeft();
    }
  }

  private void setColonizingTimeLeft()
  {
    // While colonizing, the time left is recomputed from the ship each tick, so it does not drift
    // from game time.
    updateTimeLeftWhenColonizing();
    setExpirationTimeLabel(
      "IslandsKolonizationTimeLeft".asLocalizedLabel()
      + mTimeLeft.asDurationFromMs()
    );
  }

  private void setPendingTimeLeft()
  {
    // The pending countdown is decremented locally per tick from the timeRemaining set in update.
    // Once timeToAccept is no longer positive, the label is cleared instead.
    mTimeLeft -= 1000.0;
    if (mIsland.timeToAccept > 0)
    {
      setExpirationTimeLabel(
        "IslandsPendingTimeLeft".asLocalizedLabel()
        + mTimeLeft.asDurationFromMs()
      );
    }
    else
    {
      setExpirationTimeLabel(string.Empty);
    }
  }

  private void setExpirationTimeLabel(string text)
  {
    if (expirationTimeLabel != null)
    {
      expirationTimeLabel.text = text;
    }
    if (expirationTimeInTableLabel != null)
    {
      expirationTimeInTableLabel.text = text;
    }
  }

  private void updateTimeLeftWhenColonizing()
  {
    ShipGVO ship = mIsland.colonizingShip;
    // The ship times are treated as seconds and converted to ms: taskTime 300, startTime 1000 and
    // game time 1100 give (300 + 1000 - 1100) * 1000 = 200000 ms.
    mTimeLeft = (ship.taskTime + ship.startTime - com.alvoria.anno.@global.ui.getGameTime()) * 1000.0;
  }

  #endregion


  // ---------------------
  // Daten updaten (MVC C)
  // ---------------------

  #region Commands

  public void update(IslandGVO island)
  {
    // Must be stored first, because isExploredIsland, isIslandColonized and the helpers below all
    // read mIsland.
    mIsland = island;

    if (isExploredIsland)
    {
      initExploredIslandTimeLeft();
    }

    // change name
    itemController.holder.name = island.position.ToString();
    setName(LocaManager.instance.getOptionalLocalizedIslandName(island.name));

    // The size cast is later used directly as an index into the name and icon tables.
    setSize((IslandScreenDefines.IslandSize) island.size);

    // update resources (may change later)
    updateResources(island.resourcesList.getInternalList());

    fertilities.setItems(island.fertilitiesList.getInternalList());

    // buy button
    updatePendingBuyButton();

    updateExpirationTimeInTableVisibility();

    updateColonizeButton();

    // reactivate with maybe new hallo
    this.activate(true, false);
  }

  public void resizeHeightDependingOnActiveButtons(IslandGVO island)
  {
    updateResources(island.resourcesList.getInternalList());

    this.activate(true, false);
  }

  private void updatePendingBuyButton()
  {
    // The buy button appears only while acceptance time remains and no colonization is underway.
    // The cost label is refreshed only when the button will be visible.
    bool updateDimensions = mIsland.timeToAccept > 0 && !isIslandColonized;
    if (updateDimensions)
    {
      updateCostLabel(pendingCostLabel);
    }
    allowBuyPendingIsland = updateDimensions;
  }

  private void updateColonizeButton()
  {
    if (colonizeButton == null)
    {
      return;
    }

    IMediator screenMediator = ApplicationFacade.getInstance().retrieveMediator("IslandScreenMediator");
    IslandScreenView islandScreenView = screenMediator.viewComponent as IslandScreenView;
    // The colonize button appears only when the island screen view exists and reports a free
    // unlocked slot.
    bool anySlotAvailable = islandScreenView != null && islandScreenView.getFirstUnlockedIslandSlot() != null;
    colonizeButton.SetActive(anySlotAvailable);
  }

  private void updateCostLabel(UILabel label)
  {
    if (label == null)
    {
      return;
    }

    label.text = LocaManager.getInstance().formatAndScaleThousandsNumber(mIsland.instantBuyCost, 0);
    // The color reflects whether the current hard currency covers the cost, and onSelect refreshes
    // it because the balance may have changed.
    label.color = getLabelColorForRequiredRubies();
  }

  private void updateExpirationTimeInTableVisibility()
  {
    if (expirationTimeInTableObject == null)
    {
      return;
    }

    // The expiry row is shown for a pending purchasable island or during colonization.
    bool visible = this.allowBuyPendingIsland || island.colonizingInProgress;
    expirationTimeInTableObject.SetActive(visible);
  }

  private Color getLabelColorForRequiredRubies()
  {
    return canBeBought ? labelColor : nonAffordableLabelColor;
  }

  private void initExploredIslandTimeLeft()
  {
    if (isIslandColonized)
    {
      updateTimeLeftWhenColonizing();
    }
    else
    {
      mTimeLeft = mIsland.timeRemaining;
    }
  }

  #endregion



  // --------------------
  // Daten updaten (MVC)
  // --------------------

  #region Behavior

  public void press()
  {
    mDragPanel.restrictWithinPanel = false;
    // Restriction is lifted while pressed and re-applied after the delay, unless onSelect or
    // onDeselect cancels the invoke first.
    Invoke("restrictWithinPanelAfterDelay", HIGHLIGHT_DELAY_SECONDS);
  }

  void restrictWithinPanelAfterDelay()
  {
    mDragPanel.restrictWithinPanel = true;
  }

  public void release()
  {
    mDragPanel.restrictWithinPanel = true;
  }

  public void select()
  {
    // A tap during collapse just continues collapsing instead of asking the parent to select this
    // row.
    if (expanderCollapser.mode != ExpanderCollapser.Mode.COLLAPSING)
    {
      parent.nullCheckedSelectItem(this);
    }
    else
    {
      unhighlight();
    }
  }

  public void onSelect()
  {
    // Cancelling keeps the restriction lifted until onExpand sets it once the row has expanded.
    CancelInvoke("restrictWithinPanelAfterDelay");
    updateCostLabel(pendingCostLabel);
    highlight();
  }

  public void onDeselect()
  {
    // in case the user just tapped a button and didn't press hard enough to show
    // the upscale animation, cancel delayed restriction
    CancelInvoke("restrictWithinPanelAfterDelay");
    CancelInvoke("deferredHighLight");

    unhighlight();
  }

  public void onDeselectNow()
  {
    unhighlightNow();
  }

  public void onSelectEmptySlotAndColonizeClicked()
  {
    if (parent != null)
      parent.onSelectEmptySlotAndColonizeClicked(this);
  }

  public void abandonIsland()
  {
    if (parent != null)
    {
      parent.onAbandonIslandClicked(this);
      unhighlight();
    }
  }

  public void buyPending()
  {
    // When the player cannot afford the purchase, the hard currency shop is offered instead of
    // notifying the parent.
    if (canBeBought)
    {
      if (parent != null)
      {
        parent.onBuyPendingIslandClicked(this);
      }
    }
    else
    {
      KillSwitches.tryShowHardCurrencyShop();
    }
  }

  private void unhighlight()
  {
    expanderCollapser.collapse();
  }

  private void unhighlightNow()
  {
    expanderCollapser.collapseNow();
  }

  private void highlight()
  {
    Invoke("deferredHighLight", HIGHLIGHT_DELAY_SECONDS);
  }

  public void onExpand()
  {
    mDragPanel.restrictWithinPanel = true;
  }

  public bool allowAbandonIsland
  {
    get
    {
      if (null == abandonIslandButton)
      {
        return false;
      }
      return abandonIslandButton.activeSelf;
    }

    set
    {
      if (null != abandonIslandButton)
      {
        // Computed before SetActive because the getter reads activeSelf; the height is only
        // recomputed on an actual change.
        bool changed = value != allowAbandonIsland;

        abandonIslandButton.SetActive(value);

        if(changed)
          updateTweenerDimensions();
      }
    }
  }

  bool allowBuyPendingIsland
  {
    get
    {
      if (null == buyPendingIslandButton)
      {
        return false;
      }
      return buyPendingIslandButton.activeSelf;
    }

    set
    {
      if (null != buyPendingIslandButton)
      {
        bool changed = value != allowBuyPendingIsland;

        buyPendingIslandButton.SetActive(value);

        if (changed) {
          updateExpirationTimeInTableVisibility();
          updateTweenerDimensions();
        }
      }
    }
  }

  #endregion



  // -----------
  // Präsentation
  // -----------

  #region Content

  private void updateResources(List<object> resourceList)
  {
    resources.setItems(resourceList);
    updateTweenerDimensions();
  }

  private void updateTweenerDimensions()
  {
    if (listItemBG != null)
    {
      float height;

      // With table bounds the expanded height is the collapsed height plus the full table height:
      // from.y 80 and extents.y 40 give 160 before the offset.
      if (tableBounds != null)
      {
        height = listItemBG.from.y;
        height += tableBounds.bounds.extents.y * 2;
      }
      else 
      {
        height = listItemBG.from.y;
        // Without table bounds, the heights of the box colliders of active resource views and
        // visible buttons are summed instead.
        foreach (CostItemView costItemView in resources.itemViews)
        {
          if (costItemView.itemController.isActive())
          {
            BoxCollider boxCollider = costItemView.GetComponent<BoxCollider>();
            if (boxCollider != null)
            {
              height += boxCollider.size.y;
            }
          }
        }

        if (allowAbandonIsland)
        {
          height += abandonIslandButton.GetComponent<BoxCollider>().size.y;
        }

        if (allowBuyPendingIsland)
        {
          height += buyPendingIslandButton.GetComponent<BoxCollider>().size.y;
        }
      }

      height += tableResizeOffset;
      listItemBG.to.y = height;

      // shrink to correct size if needed
      Vector3 localScale = listItemBG.saneTarget.localScale;
      // A row larger than its collapsed height is treated as expanded and snapped to the new
      // height at once. A collapsed row only gets the new tween target.
      if (localScale.y > listItemBG.from.y)
      {
        localScale.y = height;
        listItemBG.saneTarget.localScale = localScale;
      }
    }
  }

  private void deferredHighLight()
  {
    expanderCollapser.expand();
    // Focusing is skipped while the panel is being dragged, so it does not fight the user's
    // scroll.
    if (!mDragPanel.isPressed)
      focus.trigger();
  }

  // name
  private void setName(string name)
  {
    nameLabel.text = name;
  }

  // size
  private void setSize(IslandScreenDefines.IslandSize size)
  {
    if (sizeLabel != null)
    {
      // The size enum indexes both the localization key table and the icon prefab table.
      string sizeKey = IslandScreenDefines.islandSizeLocaNames[(int) size];
      // When no localized text exists for the key, the label is left empty rather than showing the
      // raw key.
      if (LocaManager.getInstance().isTextAvailable("LAB", sizeKey))
      {
        sizeLabel.text = sizeKey.asLocalizedLabel();
      }
      else
      {
        sizeLabel.text = string.Empty;
      }
    }
    islandIcon.setIcon(IslandScreenDefines.islandIconPrefabs[(int) size]);
  }

  #endregion
}
