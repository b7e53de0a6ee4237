using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Same thing as the UITableBuffered but with the extra feature of setting the pivot.
/// </summary>
[AddComponentMenu( "NGUI/Interaction/TableBufferedAligned" )]
[ExecuteInEditMode]
public class UITableBufferedAligned : UITableBuffered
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

	public void RepositionPivot( List<UITableBufferedEntry> children )
	{
		// Get the whole size
		float width = tableBounds.size.x;

		// Get how many rows there are in the table
		int rows = columns > 0 ? 1 + children.Count / columns : 0;

		// Loop through all children, calculating the new position
		// NOTE: This differs from regular UITable in that it will all always be calculate the x coordinate even on the last row,
		// which would otherwise cause the entire row to jitter because the x coordinates are updated at the wrong time.
		// This is due to all entries' y coordinate being 0 which makes them show up in the list when looping through the
		// last row, when in fact the last row is incomplete.
		for ( int i = 0, imax = children.Count; i < imax; ++i )
		{
			UITableBufferedEntry child = children[i];

			Vector3 position = child.localPosition;

			// Offset the children entries based on the chosen pivot option
			switch ( pivotPosition )
			{
				case PivotPosition.Center:
					position.x -= width * 0.5f;
					break;
				case PivotPosition.Right:
					position.x -= width;
					// A partial last row is shifted right by the width of its missing cells, so it
					// lines up with the right edge. The first row (i < columns) is never shifted.
					if ( columns > 0 && ( i / columns ) + 1 == rows && i >= columns )
					{
						int childrenOnLastRow = children.Count - ( rows - 1 ) * columns;
						// Example: width 300, 3 columns, 1 child on the last row gives a shift of
						// 300/3*2 = 200.
						position.x += ( width / columns * ( columns - childrenOnLastRow ) );
					}
					break;
			}
			child.localPosition = position;
		}

		// Move the bounds
		Vector3 boundsCenter = tableBounds.center;
		switch ( pivotPosition )
		{
			case PivotPosition.Center:
				boundsCenter.x -= width * 0.5f;
				break;
			case PivotPosition.Right:
				boundsCenter.x -= width;
				break;
		}

		tableBounds.center = boundsCenter;
	}

	protected override void RepositionVariableSize( List<UITableBufferedEntry> children )
	{
		base.RepositionVariableSize( children );

		// Pivot shifts are applied after the base layout, since they need the final tableBounds
		// width.
		RepositionPivot( children );
	}
}
