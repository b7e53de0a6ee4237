using UnityEngine;

/// <summary>
/// The table the views use for their aligned tables. No caller sets a pivot, so it lays its
/// children out as the UITable does (from the left).
/// </summary>
[AddComponentMenu( "NGUI/Interaction/TableAligned" )]
[ExecuteInEditMode]
public class UITableAligned : UITable
{
}
