using AOT.Gui;

using com.alvoria.anno.item;

using RalroTix.Gui;

/// <summary>
/// Sits on an inventory item that is used on a building or ship: dragging it brings up the drag
/// handle with the item underneath the finger, a click brings it to the centre of the screen.
/// </summary>
public class DragHandleSpawnTrigger : HandleSpawnTrigger
{
	private ItemVO mItem;
	private string mIconName;

	public void setup(ItemVO item, string iconName)
	{
		mItem = item;
		mIconName = iconName;
		enabled = item != null;
	}

	protected override void spawn(BuildingHandle.PositionMode positionMode)
	{
		if (!enabled || mItem == null)
		{
			return;
		}
		UiView.DragHandle.requestShow(new BuildingHandle.DragHandleParams(transform.position, mIconName,
			AotGlobals.generalInputReader, positionMode, mItem));
	}
}
