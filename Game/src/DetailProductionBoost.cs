/*
 * Runs the production boost panel. It scans the building definition's upgrades for a production
 * name and a value parameter, then shows the boost value, the icon of the boosted production's
 * output good, and the area radius.
 */
using System;
using AOT.Views.Util;
using UnityEngine;
using com.alvoria.anno.go;
using com.alvoria.anno.gui;
using com.alvoria.anno.item;
using com.alvoria.anno.building;
using com.alvoria.util;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.production;


public class DetailProductionBoost : BuildingDetailVisualizerBehaviour {
  public UILabel title;
  public UILabel upkeep;
  public UILabel boostText;
	public IconHolder boostIcon;
  public UILabel radiusText;
  private const string PRODUCTION_IN_RADIUS = "BuffProductionInRadius";
  private const string PARAM_NAME_VALUE = "value";
  private const string PARAM_NAME_PRODUCTION_NAME = "productionName";
  private readonly string[] mInterests = new string[] { "production_boost" };

  public override string[] interests {
    get {
      return mInterests;
    }
  }

	protected override void customUpdateBuildingDetails (Building building) {
		SharedDetailFunctionality.setGenericBuildingDetails(title, upkeep, building);

		// Find the production upgrade and get its data
		string boost = "-";
		string goodIcon = "-";
		// Each upgrade that has both parameters overwrites the result, so the last match wins.
		// With no match, both stay "-".
		foreach (UpgradeVO upgrade in building.mBuildingDefinition.upgrades) {
			ItemParameterVO productionName = getUpgradeParameterByName(upgrade, PARAM_NAME_PRODUCTION_NAME);
			ItemParameterVO productionBoost = getUpgradeParameterByName(upgrade, PARAM_NAME_VALUE);
			if (productionName != null && productionBoost != null) {
				// The production name selects the production definition whose output good supplies
				// the icon.
				ProductionDefinitionVO parent = GameSettingsVO.getProductionDefinitionByName(productionName.value);
				boost = productionBoost.value;
				goodIcon = AssetManager.getGoodIconName(parent.outputGood.goodDefinition.name, true, false);
			}
		}

    string radius = string.Empty;
    // A radius of -1 leaves the label empty.
    if (building.getAreaRadius() != -1) {
      radius = string.Empty + building.getAreaRadius();
    }

		boostText.text = boost;
		boostIcon.setIcon(goodIcon.camelCaseToLowerCase());
		boostIcon.icon.transform.localScale = new Vector3(0.7f, 0.7f, 0.75f);
		radiusText.text = radius;
	}

	protected override void customUpdateUpgradeCosts (Building building) {
		// Not used
	}

  /// <summary>
  /// Returns the first parameter with that name across the upgrade's items, skipping items without
  /// data, or null if none matches.
  /// </summary>
  private ItemParameterVO getUpgradeParameterByName (UpgradeVO upgrade, String name) {
    foreach (ItemDescriptionVO info in upgrade.upgradeItems) {
      if (info.data != null) {
        foreach (ItemParameterVO data in info.data.parameter) {
          if (data.name == name) {
            return data;
          }
        }
      }
    }
    return null;
  }
}
