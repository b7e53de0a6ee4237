using System;

using com.alvoria.anno.item;

/// <summary>
/// The drag handle spawn trigger of an item view, set up with the item the view shows.
/// </summary>
[Serializable]
public class DragHandleSpawnTriggerHolder
{
	public DragHandleSpawnTrigger trigger;

	public void setup(ItemVO item, string iconName)
	{
		if (trigger != null)
		{
			trigger.setup(item, iconName);
		}
	}

	public void disableTrigger()
	{
		if (trigger != null)
		{
			trigger.enabled = false;
		}
	}
}
