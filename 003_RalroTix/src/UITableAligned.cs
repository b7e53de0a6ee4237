using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Same thing as the UITable but with the extra feature of setting the pivot.
/// </summary>
[AddComponentMenu( "NGUI/Interaction/TableAligned" )]
[ExecuteInEditMode]
public class UITableAligned : UITable
{
	/// <summary>
	/// The pivot chosen. Currently supports Left, Center or Right.
	/// </summary>
	public PivotPosition pivotPosition;

	public enum PivotPosition
	{
		Left,
		Center,
		Right,
	}

	public void RepositionPivot( List<Transform> children )
	{
		// Get the whole size: the laid out children plus the outer padding on both sides
		float width = NGUIMath.CalculateRelativeWidgetBounds( transform ).size.x + 2f * padding.x;

		// Get how many rows there are in the table
		int rows = columns > 0 ? 1 + children.Count / columns : 0;

		for ( int i = 0, imax = children.Count; i < imax; ++i )
		{
			Transform t = children[i];

			Vector3 v = t.localPosition;

			// Offset the children entries based on the chosen pivot option
			switch ( pivotPosition )
			{
				case PivotPosition.Center:
					v.x -= width * 0.5f;
					break;
				case PivotPosition.Right:
					v.x -= width;
					// A partial last row is shifted right by the width of its missing cells, so it
					// lines up with the right edge.
					if ( columns > 0 && ( i / columns ) + 1 == rows && i >= columns )
					{
						int childrenOnLastRow = children.Count - ( rows - 1 ) * columns;
						v.x += ( width / columns * ( columns - childrenOnLastRow ) );
					}
					break;
			}
			t.localPosition = v;
		}
	}

	protected override void RepositionVariableSize( List<Transform> children )
	{
		base.RepositionVariableSize( children );

		// Pivot shifts are applied after the base layout, since they need the laid out width.
		RepositionPivot( children );
	}
}
