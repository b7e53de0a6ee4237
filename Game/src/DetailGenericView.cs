/*
 * Shows only the title and upkeep for marketplace, warehouse and guild hall buildings, and has no
 * upgrade cost controls.
 */
using System;

using com.alvoria.anno.go;

public class DetailGenericView : BuildingDetailVisualizerBehaviour {
	public UILabel title;
	public UILabel upkeep;

    private readonly String[] mInterests = new String[] { "marketplace", "warehouse", "guildhall" };
    public override string[] interests { get { return mInterests; } }
	
	protected override void customUpdateBuildingDetails(Building building)
	{
		SharedDetailFunctionality.setGenericBuildingDetails(title, upkeep, building);
	}

    protected override void customUpdateUpgradeCosts(Building building) { }
}
