/*
 * Shows the detail panel of a production building: title and upkeep, input goods or fields, output
 * storage, efficiency, run progress and a pause toggle. customUpdateBuildingDetails fetches the
 * ProductionVO for the building's entity number and keeps it in mProduction. Update then polls it
 * every frame to drive the busy animation and progress bar, and togglePauseProduction acts on it.
 * Inputs are laid out by the definition's input type: every spawn trigger is first disabled, then
 * re-armed only for inputs that have a source. Nothing is refreshed while the zone proxy returns
 * no production.
 */
using System.Linq;
using com.alvoria.anno.item;
using System;
using com.alvoria.anno.good;
using com.alvoria.anno.go;
using com.alvoria.anno.production;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.view;
using com.alvoria.util;
using AOT.Views.Util;
using RalroTix.Ui;
using RalroTix.Util;
using UnityEngine;
using com.alvoria.anno.zone;

public class DetailWorkyardView : BuildingDetailVisualizerBehaviour, IUiHighlight
{

	#region Variables

	/// <summary>
	/// Shown in the production time label instead of a duration while the production is not
	/// running.
	/// </summary>
	private const string PRODUCTION_TIME_UNKNOWN = "?";

	public FillVisualizerColorRange[] fillVisualizerColors;
	public UILabel title;
	public UILabel upkeep;
	public UILabel productionTimeLabel;
	public UISpriteBase progressFillVisualizer;
	public Animation busyIndicator;
	public UISpriteBase pauseProductionIcon;
	/// <summary>
	/// Indexed by ProductionState.ordinal, so the state enum can have at most five values: ordinals
	/// 0 to 2 show the pause label, and 3 and 4 show the popup arrow.
	/// </summary>
	private static readonly string[] PAUSE_PRODUCTION_ICONS = new string[] { "buttonLabel_pause", "buttonLabel_pause", "buttonLabel_pause", "HUD_popupArrow", "HUD_popupArrow" };

	public ResourcesItemView[] inputGoods;
	public BuildingHandleSpawnTriggerHolder[] inputGoodSpawnerHolders;
	public UITableAligned inputTable;
	/// <summary>
	/// Number of input slots the table was last laid out for; repositionInputTableItems compares
	/// against it to skip needless Reposition calls.
	/// </summary>
	private int mNumberOfInputs;

	public BuildingHandleSpawnTriggerHolder spawnTriggerHolder;
	public GameObject[] spawnButtons;

	public UILabel outputGoodAmount;
	public UILabel outputGoodCapacity;
	public IconHolder outputGoodIcon;
	public UISpriteBase outputGoodFillVisualizer;

	public ResourceVisualizer efficiencyVisualizer;
	public FillVisualizerColorRange[] efficiencyColors;

	public GameObject productionTime;
	public UILabel issue;
	public GameObject infoBox;
	public UITableAligned infoTable;

	public UnityEngine.Color productionBuffedColor;

	public RalroTix.Ui.UiHighlight highlight;
	public RalroTix.Ui.UiHighlight uiHighlight { get { return highlight; } }

	/// <summary>
	/// Production of the building last shown; set on each details update and read by Update and
	/// togglePauseProduction.
	/// </summary>
	private ProductionVO mProduction;

	/// <summary>
	/// Workyard kinds this visualizer handles, exposed through interests.
	/// </summary>
	private readonly String[] mInterests = { "workyard", "workyardrubypit" };
	public override string[] interests { get { return mInterests; } }

	#endregion

	#region Update

	protected override void customUpdateBuildingDetails(Building building)
	{
		mProduction = zoneProxy.getProduction(building.mEntityNr);

		if (mProduction != null)
		{
			// Chooses between production time and the issue box before the rest of the panel is
			// filled in.
			activateIssueOrProduction(building);

			SharedDetailFunctionality.setGenericBuildingDetails(title, upkeep, building);
			var definition = mProduction.productionDefinitionVO;

			// Clears every spawn trigger so that only the input branch below re-arms the ones
			// still valid for this building.
			disableTriggers();

			switch (definition.inputType)
			{
				case InputType.NONE:
				case InputType.EXTRA:
					// No visible input: both slots are hidden, and the cached count is set
					// straight to zero without repositioning the table.
					enableInputResources(0);
					mNumberOfInputs = 0;
					break;
				case InputType.FIELD:
					onInputTypeFieldSet(definition);
					break;
				case InputType.EXTERNAL:
					onInputTypeExternalSet(definition, building);
					break;
				case InputType.GOODS:
					onInputTypeGoodSet(definition);
					break;
			}

			outputGoodIcon.setIcon(StringUtil.camelCaseToLowerCase(definition.outputGood.goodDefinition.name));
			outputGoodAmount.setGoodsText(mProduction.outputStorage);
			outputGoodCapacity.setGoodsText(definition.outputStorageCapacity);
			// Fill is the stored share of capacity, e.g. 6 stored of 12 gives 0.5.
			setFillAmount(outputGoodFillVisualizer, fillVisualizerColors, mProduction.outputStorage / definition.outputStorageCapacity);

			updateEfficiency();

			setProductionState(mProduction.state);
		}
	}

	protected override void customUpdateUpgradeCosts(Building building)
	{
	}

	private void activateIssueOrProduction(Building building)
	{
		InfoLayerType layerType = building.getLastInfoLayerType();

		// No info layer means a normal state, so the production time is shown in white.
		if (layerType == null)
		{
			productionTimeLabel.color = Color.white;
			activateProductionTime(true);
			return;
		}

		if (layerType == InfoLayerType.Buffed)
		{
			productionTimeLabel.color = productionBuffedColor;
			activateProductionTime(true);
			return;
		}

		// Any other layer counts as an issue: the production time is hidden and the info box shows
		// the localized text keyed by the layer name.
		activateProductionTime(false);
		issue.text = LocaManager.instance.getText("ITD", layerType.name);
	}

	private void activateProductionTime(bool enable)
	{
		productionTime.SetActive(enable);

		// Production time and info box never show together; the table is repositioned because one
		// of its rows changed visibility.
		infoBox.SetActive(!enable);
		infoTable.repositionNow = true;
	}

	/// <summary>
	/// Runs each frame once a production is known, polling the zone proxy for the running state.
	/// </summary>
	public void Update()
	{
		if (mProduction == null)
			return;

		var isProductionRunning = zoneProxy.isProductionRunning(mProduction);

		busyIndicator.enabled = isProductionRunning;

		setProductionTime(mProduction, isProductionRunning);
	}

	public void togglePauseProduction()
	{
		if (mProduction != null)
		{
			// After the toggle, the icon is refreshed from the state now held on mProduction.
			ZoneProxy.productionToggled(mProduction, false);
			setProductionState(mProduction.state);
		}
	}

	private void setProductionState(ProductionState productionState)
	{
		pauseProductionIcon.spriteName = PAUSE_PRODUCTION_ICONS[productionState.ordinal];
	}

	private void setProductionTime(ProductionVO production, bool isProductionRunning)
	{
		if (isProductionRunning)
		{
			// Progress is elapsed time over total run time, e.g. start 1000, end 1600 and game
			// time 1300 give a total of 600 and a fill of 0.5.
			double totalDuration = production.productionEndTime - production.productionStartTime;

			int gameTime = com.alvoria.anno.@global.ui.getGameTime();

			if (null != productionTimeLabel)
				productionTimeLabel.setTimeText((float)totalDuration);

			double deltaTime = gameTime - production.productionStartTime;
			setFillAmount(progressFillVisualizer, fillVisualizerColors, deltaTime / totalDuration);
		}
		else
		{
			if (null != productionTimeLabel)
				productionTimeLabel.text = PRODUCTION_TIME_UNKNOWN;

			setFillAmount(progressFillVisualizer, fillVisualizerColors, 0);
		}
	}

	private void onInputTypeFieldSet(ProductionDefinitionVO definition)
	{
		enableInputResources(1);

		inputGoods[0].iconHolder.setIcon(StringUtil.camelCaseToLowerCase(definition.name));
		// Field count against the required number of farm fields, e.g. 3 of 4 fields fills three
		// quarters.
		inputGoods[0].fillVisualizer.amount = mProduction.fieldCount;
		inputGoods[0].fillVisualizer.capacity = mProduction.requiredFarmFieldAmount;
		inputGoods[0].fillVisualizer.update(fillVisualizerColors);

		spawnButtons[0].activate();

		// Lets the single spawn button place the definition's field or deposit.
		spawnTriggerHolder.setup(definition.inputFieldOrDeposit, definition.name);

		repositionInputTableItems(1);
	}

	private void onInputTypeExternalSet(ProductionDefinitionVO definition, Building building)
	{
		enableInputResources(1);

		inputGoods[0].iconHolder.setIcon(StringUtil.camelCaseToLowerCase(definition.name));

		// Amount and capacity are divided by the same count, so the fill ratio is the uncapped
		// external efficiency over 100; e.g. efficiency 50 with divider 2 gives 25 of 50, half
		// full.
		int dividerForPercentage = definition.externalResourcePercentageCount;
		inputGoods[0].fillVisualizer.amount = building.getExternalResourceEfficiencyNotCapped() / dividerForPercentage;
		inputGoods[0].fillVisualizer.capacity = 100d / dividerForPercentage;
		inputGoods[0].fillVisualizer.update(fillVisualizerColors);

		// An external input cannot be placed, so its spawn button is hidden.
		spawnButtons[0].deactivate();

		repositionInputTableItems(1);
	}

	private void onInputTypeGoodSet(ProductionDefinitionVO definition)
	{
		var goods = definition.inputGoodList.getInternalList();

		// At most as many goods are shown as there are slots; extra goods in the definition are
		// skipped.
		enableInputResources(Math.Min(goods.Count, inputGoods.Length));

		int numItems = Math.Min(goods.Count, inputGoods.Length);
		for (int i = 0; i < numItems; i++)
		{
			var resourcesItemView = inputGoods[i];
			var good = goods[i];
			resourcesItemView.updateWithoutDeactivating(good);
			resourcesItemView.setAmount(mProduction.inputStorageList[i]);
			resourcesItemView.setCapacity(definition.inputStorageCapacityList[i]);

			var goodsToBuildings = zoneProxy.getBuildingsByResource();

			// A spawn button is offered only when some building is listed for this good, and the
			// first such building is the one set up for spawning.
			if (goodsToBuildings.hasOwnProperty(good.name))
			{
				flash.Vector<BuildingGVO> buildings = (flash.Vector<BuildingGVO>)goodsToBuildings[good.name];

				if (buildings != null && buildings[0] != null)
				{
					spawnButtons[i].activate();
					inputGoodSpawnerHolders[i].setup(buildings[0], mProduction.productionDefinitionVO.name);
				}
			}
		}

		repositionInputTableItems(numItems);
	}

	/// <summary>
	/// Only the first two slots are toggled, so inputGoods must hold at least two views; a count of
	/// 1 shows slot 0 only.
	/// </summary>
	private void enableInputResources(int count)
	{
		inputGoods[0].gameObject.SetActive(count > 0);
		inputGoods[1].gameObject.SetActive(count > 1);
	}

	private void repositionInputTableItems(int count)
	{
		// Repositioning is skipped when the input count is unchanged since the last layout.
		if (mNumberOfInputs != count)
		{
			mNumberOfInputs = count;
			inputTable.Reposition();
		}
	}

	private void updateEfficiency()
	{
		efficiencyVisualizer.amount = mProduction.currentEfficiency;
		efficiencyVisualizer.update(efficiencyColors, efficiencyColors);
		efficiencyVisualizer.holder.activate();
	}

	private void disableTriggers()
	{
		spawnTriggerHolder.disableTrigger();
		foreach (var spawnerHolder in inputGoodSpawnerHolders)
			spawnerHolder.disableTrigger();
	}

	private static void setFillAmount(UISpriteBase fillVisualizer, FillVisualizerColorRange[] fillVisualizerColors, double fillAmount)
	{
		fillVisualizer.setFillAmount((float)fillAmount, fillVisualizerColors);
	}

	#endregion
}
