using System;

using com.alvoria.anno.clientlogic;

/// <summary>
/// The spawn trigger of an item view, set up with the building the item shows.
/// </summary>
[Serializable]
public class BuildingHandleSpawnTriggerHolder
{
	public BuildingHandleSpawnTrigger trigger;

	public void setup(string buildingMetaName, string iconName)
	{
		if (trigger != null)
		{
			trigger.setup(buildingMetaName, iconName);
		}
	}

	public void setup(BuildingGVO building, string iconName)
	{
		setup(building != null ? building.name : null, iconName);
	}

	public void disableTrigger()
	{
		if (trigger != null)
		{
			trigger.enabled = false;
		}
	}
}
