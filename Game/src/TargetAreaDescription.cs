/*
 * Drives a floating description over a building or ship: target icon, name, efficiency with its
 * delta, and an animated connection icon. The static needs checks report whether a building or
 * ship has anything to show. initialize stores the target, hands the scale getter to each part's
 * ScaleUpdater and fills the parts once. Update then keeps a building's efficiency current and
 * toggles the name by the buff highlight.
 */
using UnityEngine;
using com.alvoria.anno.go;
using com.alvoria.anno.production;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.building;
using com.alvoria.anno.gameobjects;
using com.alvoria.util;

public class TargetAreaDescription : MonoBehaviour {
	
	// showing the efficiency should be possible with only one object
	// and just two labels: Base label and efficiency label

	public GameObject efficiencyDelta;
	public GameObject efficiency;
	public GameObject targetIcon;
	public GameObject targetName;
	public GameObject connection;
	public UITweener[] connectionTweens;
	public Transform connectionIconTransform;
	public UILabel nameLabel;
	public Transform iconTransform;

	private Building mBuilding;
	private Ship mShip;

	public int counter {
		get;
		set;
	}

	/// <summary>
	/// True when any of these holds: a production icon can be shown (render mode above 0 and a
	/// production with a definition); the external efficiency is not -1 and the production id is
	/// above 0; the building has a buff highlight; render mode is 2 with influence area definition
	/// id 4; or, while no building is being moved, a distribution house has render mode above 0.
	/// The last two match branches of setBuildingConnectionAnimation.
	/// </summary>
	public static bool needsBuildingInformation (com.alvoria.anno.go.Building building, ProductionVO production) {
		bool needsBuildingInformation = false;
		if (building != null) {
			needsBuildingInformation = (production != null && building.mRenderMode > 0 && production.productionDefinitionVO != null);

			needsBuildingInformation = needsBuildingInformation || (building.getExternalResourceEfficiency() != -1 && building.mBuildingDefinition.definitionProductionID > 0);

			needsBuildingInformation = needsBuildingInformation || building.buffHilight;
			needsBuildingInformation = needsBuildingInformation || ( (building.mRenderMode == 2) && (building.mBuildingDefinition.influenceAreaDefinitionId == 4) );

			if(global::com.alvoria.anno.@global.ui.mBuildingController.mCurrentMovingBuilding == null) {
				needsBuildingInformation = needsBuildingInformation || ( building.mRenderMode > 0 && building.mBuildingDefinition.type == BuildingType.DistributionHouse);
			}
		}

		return needsBuildingInformation;
	}

	/// <summary>
	/// A ship needs the description when its render mode is above 0 or it is buff-highlighted.
	/// </summary>
	public static bool needsShipInformation (Ship ship) {
		bool needsShipInformation = false;
		if (ship != null) {
			needsShipInformation = (ship.mRenderMode > 0);
			needsShipInformation = needsShipInformation || ship.buffHilight;
		}

		return needsShipInformation;
	}

	/// <summary>
	/// Runs every frame. For a building, the efficiency labels are recomputed and the name is
	/// toggled by the buff highlight; for a ship, only the name is toggled.
	/// </summary>
	public void Update () {
		if (mBuilding != null) {
			// the efficiency may change, therefore we need to update the efficiency every time
			setBuildingEfficiency(mBuilding);
			showName(mBuilding.buffHilight);
		}

		if (mShip != null) {
			showName(mShip.buffHilight);
		}
	}

	/// <summary>
	/// Both initializers reset counter to 1; the ship version sets only the name and leaves icon,
	/// efficiency and connection untouched.
	/// </summary>
	public void initialize(Building building, IScaleUpdateGetter scaleUpdateGetter, ProductionVO production) {
		counter = 1;
		mBuilding = building;
		setScaleUpdater (scaleUpdateGetter);
		setProductionIcon(production, mBuilding);
		setBuildingName(mBuilding);
		setBuildingEfficiency(mBuilding);
		setBuildingConnectionAnimation (production, building);
	}

	public void initialize(Ship ship, IScaleUpdateGetter scaleUpdateGetter) {
		counter = 1;
		mShip = ship;
		setScaleUpdater (scaleUpdateGetter);
		setShipName(mShip);
	}

	/// <summary>
	/// Each of the five objects must carry a ScaleUpdater; otherwise GetComponent returns null and
	/// the assignment throws.
	/// </summary>
	private void setScaleUpdater(IScaleUpdateGetter scaleUpdateGetter) {
		efficiencyDelta.GetComponent<ScaleUpdater> ().scaleUpdateGetter = scaleUpdateGetter;
		efficiency.GetComponent<ScaleUpdater> ().scaleUpdateGetter = scaleUpdateGetter;
		targetIcon.GetComponent<ScaleUpdater> ().scaleUpdateGetter = scaleUpdateGetter;
		targetName.GetComponent<ScaleUpdater> ().scaleUpdateGetter = scaleUpdateGetter;
		connection.GetComponent<ScaleUpdater> ().scaleUpdateGetter = scaleUpdateGetter;
	}

	private void setProductionIcon(ProductionVO production, Building building) {
		setProductionIconToGameObject (production, building, targetIcon, iconTransform, null);
	}

	/// <summary>
	/// Hides the root and stops when there is no production, no definition, or render mode 0 or
	/// below. An icon named after the output good is added only when the parent has no child yet,
	/// so repeated calls don't stack icons; a null tweener array skips the animation.
	/// </summary>
	private static void setProductionIconToGameObject(ProductionVO production, Building building, GameObject rootGameObject, Transform iconParentTransform, UITweener[] tweener) {
		if (production == null || building.mRenderMode <= 0 || production.productionDefinitionVO == null) {
			rootGameObject.SetActive (false);
			return;
		}

		if (iconParentTransform != null && iconParentTransform.childCount == 0) {
			ProductionDefinitionVO productionDefinitionVO = production.productionDefinitionVO;

			string productionDefinitionVOScoreBoardIcon = StringUtil.camelCaseToLowerCase(productionDefinitionVO.outputGood.goodDefinition.name);

			Prefab iconPrefab = new Prefab(productionDefinitionVOScoreBoardIcon);
			iconPrefab.instantiate(iconParentTransform, iconParentTransform, null, null);
		}

		rootGameObject.SetActive (true);

		startTweeener(tweener, true);
	}

	/// <summary>
	/// playOnce picks Once or Loop style, and each non-null tween is reset before playing forward
	/// so it starts from the beginning.
	/// </summary>
	private static void startTweeener(UITweener[] tweener, bool playOnce) {
		if (tweener != null) {
			for(int i = 0; i < tweener.Length; i++) {
				if(tweener[i] != null) {
					tweener[i].style = playOnce ? UITweener.Style.Once : UITweener.Style.Loop;
					tweener[i].Reset ();
					tweener[i].Play (true);
				}
			}
		}
	}

	private static void setIconToGameObject(Building building, string iconName, GameObject rootGameObject, Transform iconParentTransform, UITweener[] tweener, bool playOnce) {
		if (building.mRenderMode <= 0) {
			rootGameObject.SetActive (false);
		}

		if (iconParentTransform != null && iconParentTransform.childCount == 0) {
			Prefab iconPrefab = new Prefab(iconName);
			iconPrefab.instantiate(iconParentTransform, iconParentTransform, null, null);
		}

		rootGameObject.SetActive (true);
		startTweeener(tweener, playOnce);
	}

	/// <summary>
	/// Checks run in priority order. A building being moved hides the connection; a distribution
	/// house with render mode above 0 plays market_cart once; render mode 2 with influence area
	/// definition id 4 loops credit; other render mode 2 buildings show their production icon once;
	/// anything else is hidden.
	/// </summary>
	private void setBuildingConnectionAnimation(ProductionVO production, Building building) {
		if(global::com.alvoria.anno.@global.ui.mBuildingController.mCurrentMovingBuilding != null) {
			connection.SetActive (false);
		} else if(building.mRenderMode > 0 && building.mBuildingDefinition.type == BuildingType.DistributionHouse) {
			setIconToGameObject(building, "market_cart", connection, connectionIconTransform, connectionTweens, true);
		} else if(building.mRenderMode == 2) {
			if(building.mBuildingDefinition.influenceAreaDefinitionId == 4) {
				setIconToGameObject(building, "credit", connection, connectionIconTransform, connectionTweens, false);
			} else {
				setProductionIconToGameObject (production, building, connection, connectionIconTransform, connectionTweens);
			}
		} else {
			connection.SetActive (false);
		}
	}

	public void buildingConnectionAnimationFinished() {
		connection.SetActive (false);
	}

	/// <summary>
	/// The text comes from LocaManager.getText with "BUN" and the building's meta name.
	/// </summary>
	private void setBuildingName(Building building) {
		string buildingText = LocaManager.getInstance ().getText ("BUN", building.getMetaName (), null);
		nameLabel.text = buildingText;
	}

	private void setShipName(Ship ship) {
		nameLabel.setLocalizedItemText (ship.mShipDefinition.name);
	}

	/// <summary>
	/// Returns early when the state already matches, so the icon's scale update runs only when the
	/// name becomes visible, not every frame.
	/// </summary>
	private void showName (bool show) {
		if (show == targetName.activeSelf) {
			return;
		}

		targetName.SetActive (show);
		if (show) {
			targetIcon.GetComponent<ScaleUpdater>().updateScale();
		}
			
	}

	/// <summary>
	/// Labels are switched on only when the workyard info mode is above 0, the efficiency isn't -1,
	/// the production id is above 0 and its definition is found; otherwise both are hidden, so old
	/// values never remain visible. In mode 2, the backup efficiency is capped at 100 and any
	/// non-zero difference is shown. For example, efficiency 150 with backup 120 gives 150 - 100 =
	/// 50, and efficiency 70 with backup 90 gives -20.
	/// </summary>
	private void setBuildingEfficiency(Building building) {
		bool activateEfficiency = false;
		bool activateEfficiencyDelta = false;
		// there can be multiple reasons, why we need to render the efficiency
		/*
		 * 1) The building is selected, or a building production icon is shown, and the building is showing efficiency configuration (quite rare - however allowed)
		 */
		if (building.mRenderWorkyardProductivityInfoMode > 0 ) {
			int externalResourceEfficiency = building.getExternalResourceEfficiency ();
			if (externalResourceEfficiency != -1 && building.mBuildingDefinition.definitionProductionID > 0) {
				ProductionDefinitionVO poductionOfBuilding = GameSettingsVO.getProductionDefinitionVO (building.mBuildingDefinition.definitionProductionID);
				if(poductionOfBuilding != null) {
					// if we are rendering the building as the source to determine the production (so in configuration mode), we want to see the backup efficiency AND the actual efficiency
					// So: E.g. the downtown electric has a base production of 100 - and the (external) productivity has increased that of the downtown electric to 180 (so the Downtown Electric has a base production of 100 Watt, but in fact it produced 180, since the Power Plant has a higher production)
					//     In the display you should see 100 Watt(+80 Watt) instead of 100 Watt
					UILabel efficiencyNumberLabel = ((UILabel)efficiency.transform.FindChild ("EfficiencyLabel").GetComponent(typeof(UILabel)));
					efficiencyNumberLabel.text = ""+externalResourceEfficiency;
					activateEfficiency = true;

					if(building.mRenderWorkyardProductivityInfoMode == 2) {
						double backupExternalResourceEfficiency = building.getBackupExternalResourceEfficiencyNotCapped ();
						if (backupExternalResourceEfficiency > 100) {
							backupExternalResourceEfficiency = 100;
						}

						double externalResourceEfficiencyDelta = externalResourceEfficiency - backupExternalResourceEfficiency;
						if (externalResourceEfficiencyDelta != 0) {
							UILabel efficiencyDeltaNumberLabel = ((UILabel)efficiencyDelta.transform.FindChild ("EfficiencyDeltaLabel").GetComponent (typeof(UILabel)));
							efficiencyDeltaNumberLabel.text = "" + externalResourceEfficiencyDelta;
							activateEfficiencyDelta = true;
						}
					}
				}
			}
		}

		efficiency.SetActive(activateEfficiency);
		efficiencyDelta.SetActive(activateEfficiencyDelta);
	}
}
