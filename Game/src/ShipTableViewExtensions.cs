/// <summary>
/// Forwards a selection to the table view, doing nothing when the view is null.
/// </summary>
public static class ShipTableViewExtensions
{
	public static void nullCheckedSelectItem(this ShipTableView view, ShipView selectedShip)
	{
        if (view != null)
        {
            view.selectItem(selectedShip);
        }
	}
}
