using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Just like UITable but with a feature that makes it possible to have a huge amount of entries
/// and still get a reasonable framerate. Entries are loaded/unloaded when need be.
/// </summary>
[AddComponentMenu( "NGUI/Interaction/TableBuffered" )]
[ExecuteInEditMode]
public class UITableBuffered : UITable
{
	private const string CHILD_NODE_NAME = "_children";
	private Transform mChildNode;

	public Bounds tableBounds;
	/// <summary>
	/// Will set to true if an entry is added or got a widget added/changed, which means the bounds need updating
	/// </summary>
	public bool doUpdateBounds;

	private Transform mCachedTransform;

	bool mForceNewChildrenCheck = false;

	/// <summary>
	/// This is just here since the normal "cachedTransform" property in NGUITools is static and therefor complains when
	/// playing and editing in many instances
	/// </summary>
	public Transform cachedTransform
	{
		get
		{
			if ( mCachedTransform == null )
			{
				mCachedTransform = base.transform;
			}
			return mCachedTransform;
		}
	}


	public static int sortByName( UITableBufferedEntry a, UITableBufferedEntry b ) { return string.CompareOrdinal( a.name, b.name ); }


	public void addEntry( UITableBufferedEntry entry )
	{
		// Add the child to the list and re-sort the list if necessary
		mChildren.Add( entry );
		entry.setTable( this );
		entry.widgetBounds = mDefaultBounds; // default bounds until entry is instantiated
		if ( sorted )
		{
			mChildren.Sort( sortByName );
		}

		mVisibilityCheckIsDone = false;
	}

	public void removeEntry( UITableBufferedEntry entry )
	{
		entry.instance = null;
		entry.setTable( null );
		mChildren.Remove( entry );
		mVisibilityCheckIsDone = false;
	}


	/// <summary>
	/// Will only be updated when the children Count is 0 or when the mForceNewChildrenCheck flag has been set to true
	/// </summary>
	public List<UITableBufferedEntry> children
	{
		get
		{
			// NOTE: We don't want to check this every time, but do it on an explicit reposition call or initial use
			// to avoid the overhead of checking for every call to e.g. visibility check
			if ( mChildren.Count == 0 || mForceNewChildrenCheck )
			{
				mForceNewChildrenCheck = false;
				checkTransformForNewChildren();
			}
			return mChildren;
		}
	}

	public Transform childNode
	{
		get
		{
			if ( mChildNode == null )
			{
				this.mChildNode = new GameObject( CHILD_NODE_NAME ).transform;
				this.mChildNode.parent = this.cachedTransform;
				this.mChildNode.localPosition = Vector3.zero;
				this.mChildNode.localRotation = Quaternion.identity;
				this.mChildNode.localScale = Vector3.one;
			}

			return mChildNode;
		}
	}

	/// <summary>
	/// Moves every direct child of the table (except the "_children" node) under childNode and
	/// wraps it in a new entry. Entries are appended, so they keep their transform order unless the
	/// list is re-sorted by name.
	/// </summary>
	void checkTransformForNewChildren()
	{
		bool wasChildListChanged = false;
		for ( int i = 0; i < cachedTransform.childCount; ++i )
		{
			Transform t = cachedTransform.GetChild( i );
			if ( t != null && t != childNode && t.gameObject )
			{
				// Inactive children are skipped here and stay directly under the table, so a later
				// check will see them again.
				if ( hideInactive && !NGUITools.GetActive( t.gameObject ) ) { continue; }
				t.parent = childNode;
				mChildren.Add( new UITableBufferedEntry( t ) );
				wasChildListChanged = true;
				// Reparenting drops the child from this transform, so the next child shifts down
				// to index i; stepping back keeps it from being skipped.
				--i; // We just removed a child from another GO, so need to adjust i accordingly!
			}
		}

		if ( sorted && wasChildListChanged )
		{
			mChildren.Sort( sortByName );
		}
	}


	protected virtual void RepositionVariableSize( List<UITableBufferedEntry> children )
	{
		float x = 0f;
		float y = 0f;

		// Integer division plus one, e.g. 7 children in 3 columns gives 3 lines. The arrays are
		// indexed [row, col] below, so "cols" counts the lines and "rows" counts the columns.
		int cols = columns > 0 ? children.Count / columns + 1 : 1;
		int rows = columns > 0 ? columns : children.Count;

		Bounds[,] bounds = new Bounds[cols, rows];
		Bounds[] boundsForCols = new Bounds[rows];
		Bounds[] boundsForRows = new Bounds[cols];

		int col = 0;
		int row = 0;
		for ( int i = 0, imax = children.Count; i < imax; ++i )
		{
			UITableBufferedEntry child = children[i];
			// Skipped children don't advance col/row, so both passes must apply the same skip rule
			// or the bounds arrays get out of step.
			if ( ignoreInactiveChildrenOnReposition && !child.activeSelf ) { continue; }

			Bounds b = child.widgetBounds;

			// Scale the bounds by the child's scale
			Vector3 scale = child.localScale;
			b.min = Vector3.Scale( b.min, scale );
			b.max = Vector3.Scale( b.max, scale );

			// Bounds are scaled by the child's localScale first, so the spacing matches the scaled
			// size.
			bounds[row, col] = b;
			boundsForCols[col].Encapsulate( b );
			boundsForRows[row].Encapsulate( b );

			// Advance the column
			if ( ++col >= columns && columns > 0 )
			{
				// Advance the row
				col = 0;
				++row;
			}
		}

		col = 0;
		row = 0;

		// This starts at the origin, so the table bounds always enclose (0,0,0) even if no entry
		// lies there.
		Bounds tableBounds = new Bounds();
		for ( int i = 0, imax = children.Count; i < imax; ++i )
		{
			UITableBufferedEntry child = children[i];
			if ( ignoreInactiveChildrenOnReposition && !child.activeSelf ) { continue; }

			Bounds b = bounds[row, col];
			Bounds bx = boundsForCols[col];
			Bounds by = boundsForRows[row];

			Vector3 pos = child.localPosition;
			pos.x = x + b.extents.x - b.center.x;
			pos.x += b.min.x - bx.min.x + padding.x;

			// Table.Direction.Down needs children to be anchored at center
			if ( direction == Direction.Down )
			{
				pos.y = -y - b.extents.y - b.center.y;
				pos.y += ( b.max.y - b.min.y - by.max.y + by.min.y ) * 0.5f - padding.y;
			}
			else // Table.Direction.Up requires children to be anchored at top
			{
				pos.y = y + b.extents.y - b.center.y;
				pos.y -= ( b.max.y - b.min.y - by.max.y + by.min.y ) * 0.5f - padding.y;
			}

			// Advance the position
			x += bx.max.x - bx.min.x + padding.x * 2f;

			// Don't position child if one or both dimensions are fixed
			if ( fixedXPosition ) { pos.x = fixedXOffset; }
			if ( fixedYPosition ) { pos.y = fixedYOffset; }

			// NOTE: The "UITableBuffered" treats the currently used y position as simple layout info and doesn't use it
			// at all when repositioning.
			// The reason for this is that the entries may be semi-random positioned or completely unused and their position
			// will never be used until they're instantiated. The regular UITable class always uses the position.z when
			// calculating the y position, but the UITableBuffered will only use the position through mDefaultBounds,
			// which is set to zero on all entries in the UITable class.
			// So, this also implement the exact opposite behaviour for the variable down-"direction" - it will position
			// the child entries with zero y coordinate as a starting point!
			child.localPosition = pos;

			Bounds bc = b;
			bc.center += pos;
			tableBounds.Encapsulate( bc );

			// Advance the column
			if ( ++col >= columns && columns > 0 )
			{
				// Advance the row
				col = 0;
				++row;

				x = 0f;
				// A line advances by the tallest entry in it plus the padding on both sides.
				y += by.size.y + padding.y * 2f;
			}
		}

		updateBounds( tableBounds );
	}

	protected void updateBounds( Bounds boundsWithoutOuterPadding )
	{
		Vector3 totalSize = boundsWithoutOuterPadding.size;
		// The outer padding should be applied to all four sides
		totalSize += new Vector3( 2f * padding.x, 2f * padding.y, 0f );
		Vector3 totalCenter = boundsWithoutOuterPadding.center;

		// Example: content 100x40 with padding (5,3) gives tableBounds 110x46 about the same
		// center.
		tableBounds = new Bounds( totalCenter, totalSize );
	}


	private Vector3 mDragLastPos;
	private Bounds mDefaultBounds; // The average bounds for an entry (input by user)
	private readonly List<UITableBufferedEntry> mChildren = new List<UITableBufferedEntry>();
	private readonly List<UITableBufferedEntry> mVisibleChildren = new List<UITableBufferedEntry>( 5 ); // Simple pre-allocation for performance

	/// <summary>
	/// Re-position all widgets.
	/// </summary>
	public override void Reposition()
	{
		if ( hasBeenStarted )
		{
			// Forces the next children access to pull in transforms added since the last check.
			mForceNewChildrenCheck = true; // to ensure any change to children while table active are also caught

			List<UITableBufferedEntry> children = this.children;
			if ( children.Count > 0 )
			{
				// Visibility is reset before positions change, so the next LateUpdate recomputes
				// which entries are shown.
				resetVisibility( children );

				// Sort the list of children
				if ( sorted ) children.Sort( sortByName );

				RepositionVariableSize( children );
			}

			// Calculate the scrollview's bounds, update it's scrollbars
			if ( mDrag != null )
			{
				mDrag.UpdateScrollbars( true );

				if ( keepWithinPanel )
				{
					mDrag.RestrictWithinBounds( true );
				}
			}
			else if ( mPanel != null && keepWithinPanel )
			{
				mPanel.ConstrainTargetToBounds( cachedTransform, true );
			}
			if ( onReposition != null ) onReposition();

			repositionParentTables();
		}
		else
		{
			// Before Start the work is deferred through repositionNow.
			repositionNow = true;
		}
	}

	private void resetVisibility( List<UITableBufferedEntry> entries )
	{
		mVisibilityCheckIsDone = false;
		for ( int i = 0; i < entries.Count; i++ )
		{
			entries[i].resetVisibility();
		}
	}

	/// <summary>
	/// Locate the panel responsible for this object.
	/// </summary>

	public override void Start()
	{
		base.Start();
		if ( mPanel == null )
		{
			mPanel = NGUITools.FindInParents<UIPanel>( gameObject );
			mDrag = NGUITools.FindInParents<UIDraggablePanel>( gameObject );
		}
	}

	/// <summary>
	/// Make sure visibility is updated after the last entry has been handled
	/// </summary>
	public override void LateUpdate()
	{
		// Bounds are gathered before the base LateUpdate, which can reposition, and visibility is
		// checked after it, so visibility uses the new positions.
		checkBounds();
		base.LateUpdate();
		checkVisibility();
	}

	private bool mVisibilityCheckIsDone = false;
	private void checkBounds()
	{
		// Until a default entry size is known, the first entry is forced visible so it
		// instantiates and a real size can be measured.
		if(mDefaultBounds.size == Vector3.zero)
		{
			List<UITableBufferedEntry> children = this.children;
			if ( children.Count > 0 && !children[0].isVisible )
			{
				// NOTE: We can't perform this on the entry itself, since it may need to clone itself in order to show,
				// and the bounds have not yet been determined (thus making it show the wrong clone!)
				children[0].isVisible = true;
			}
		}

		if ( doUpdateBounds == false ) { return; }

		doUpdateBounds = false;

		Bounds combinedSize = new Bounds();

		for ( int i = 0; i < children.Count; ++i )
		{
			if ( children[i].doUpdateBounds )
			{
				children[i].updateBounds();
				// This keeps the last updated entry's bounds, not a union of all of them. Only
				// that size seeds mDefaultBounds.
				combinedSize = children[i].widgetBounds;
			}
		}

		// If we haven't got the default bounds, we should set it now for all entries
		if(mDefaultBounds.size == Vector3.zero && combinedSize.size != Vector3.zero)
		{
			// Entries without an instance take the measured size so the layout has a size estimate
			// for them before they are shown.
			mDefaultBounds = combinedSize;
			for ( int i = 0; i < children.Count; ++i )
			{
				if (children[i].hasInstance == false)
				{
					children[i].widgetBounds = mDefaultBounds;
				}
			}
			repositionNow = true;
		}
	}

	#region Visibility

	private void checkVisibility()
	{
		// Check the default bounds - if it's zero we don't have anything to check for visibility!
		if ( mDefaultBounds.size == Vector3.zero ) { return; }

		if ( mDrag != null ) // The dragging may be other types of scroll
		{
			// While the panel is still moving, the check runs every frame. Once it is still, it
			// runs once and then waits for mVisibilityCheckIsDone to be cleared by an add, remove
			// or reposition.
			if ( mDrag.currentMomentum.sqrMagnitude <= 0 && mDragLastPos == mDrag.transform.localPosition )
			{
				// If we've already checked for visibility once, we don't do it again if there's no reason for that
				if ( mVisibilityCheckIsDone ) { return; }
				// This is the first check after the drag is done, check for visibility
				mVisibilityCheckIsDone = true;
			}
			mDragLastPos = mDrag.transform.localPosition;
		}
		else if ( mPanel != null )
		{
			// If we've already checked for visibility once, we don't do it again if there's no reason for that
			if ( mVisibilityCheckIsDone ) { return; }
			// This is the first check after the drag is done, check for visibility
			mVisibilityCheckIsDone = true;
		}

		UIPanel panel = mDrag != null ? mDrag.panel : mPanel;

		if ( panel == null ) { return; }


		// Visible entries are collected first and shown only after all the hides, so hidden
		// instances can be released before new ones are needed.
		mVisibleChildren.Clear();

		List<UITableBufferedEntry> children = this.children;

		bool foundVisibleItem = false;
		for ( int i = 0; i < children.Count; i++ )
		{
			UITableBufferedEntry child = children[i];

			// NOTE: Only the first items must be checked since the visible ones are avaailable from the previous, and
			// the previous must be tested with its full height which is its widget height (where the next is from its center and out)

			Vector3 centerPos = getVisibilityCheckPoint( child, foundVisibleItem );
			bool isVisible = panel.IsVisibleUsingCurrentTransform( cachedTransform.TransformPoint( centerPos ) );

			if ( isVisible )
			{
				mVisibleChildren.Add( child );
				foundVisibleItem = true;
			}
			// Children that aren't visible should be hidden
			else
			{
				child.isVisible = false;
			}
		}

		for ( int i = 0; i < mVisibleChildren.Count; i++ )
		{
			// This should only be called on currently visible children - the ones that are hidden should already be taken care of
			mVisibleChildren[i].isVisible = true;
		}
	}

	/// <summary>
	/// Before the first visible entry, the check uses the leading corner; after it, the opposite
	/// corner. This makes an entry count as visible while any part of it is inside the panel.
	/// </summary>
	protected virtual Vector3 getVisibilityCheckPoint( UITableBufferedEntry child, bool foundVisibleItem )
	{
		// Checks the position in the center and the top (to be more lenient on clickability)
		Vector3 checkPos = child.localPosition + child.widgetBounds.center;

		// Offset the checkpoint -/+ half its total height based on the scrolling direction
		if ( direction == Direction.Down && !foundVisibleItem || foundVisibleItem && direction == Direction.Up )
		{
			checkPos.y -= child.widgetBounds.extents.y;
		}
		else
		{
			checkPos.y += child.widgetBounds.extents.y;
		}

		checkPos.x += foundVisibleItem ? -child.widgetBounds.extents.x : child.widgetBounds.extents.x;

		return checkPos;
	}

	#endregion Visibility

}
