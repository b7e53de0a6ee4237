using AOT.Gui;

using RalroTix.Gui;

/// <summary>
/// Sits on a building button of a menu and brings up the building handle for its building:
/// dragging the button starts the handle underneath the finger, a click brings it to the centre of
/// the screen. The dirt road (and with DELETE_ROAD the road eraser) brings up the road handle.
/// </summary>
public class BuildingHandleSpawnTrigger : HandleSpawnTrigger
{
	private const string ROAD_DIRT = "dirt";

	public BuildingHandle.SetMode setMode = BuildingHandle.SetMode.CREATE_NEW;

	private string mBuildingMetaName;
	private string mIconName;

	public void setup(string buildingMetaName, string iconName)
	{
		mBuildingMetaName = buildingMetaName;
		mIconName = iconName;
		enabled = !string.IsNullOrEmpty(buildingMetaName);
	}

	/// <summary>
	/// Spawns what the holder's trigger spawns, so a confirm button can stand for a selected item.
	/// </summary>
	public void setHolder(BuildingHandleSpawnTriggerHolder holder)
	{
		if (holder == null || holder.trigger == null)
		{
			setup(null, null);
			return;
		}
		setMode = holder.trigger.setMode;
		setup(holder.trigger.mBuildingMetaName, holder.trigger.mIconName);
	}

	protected override void spawn(BuildingHandle.PositionMode positionMode)
	{
		if (!enabled || string.IsNullOrEmpty(mBuildingMetaName))
		{
			return;
		}

		if (isRoad)
		{
			bool deleting = setMode == BuildingHandle.SetMode.DELETE_ROAD;
			UiView.RoadHandle.requestShow(new BuildingHandle.RoadHandleParams(transform.position, mBuildingMetaName, mIconName,
				AotGlobals.generalInputReader, null, deleting ? BuildingHandle.SetMode.DELETE_ROAD : BuildingHandle.SetMode.SET_ROAD,
				positionMode, !deleting));
		}
		else
		{
			UiView.BuildingHandle.requestShow(new BuildingHandle.BuildingHandleParams(transform.position, mBuildingMetaName, mIconName,
				AotGlobals.generalInputReader, null, setMode, positionMode));
		}
	}

	private bool isRoad
	{
		get
		{
			return mBuildingMetaName == ROAD_DIRT || setMode == BuildingHandle.SetMode.SET_ROAD
				|| setMode == BuildingHandle.SetMode.DELETE_ROAD;
		}
	}
}
