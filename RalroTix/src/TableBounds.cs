using System;
using UnityEngine;

/// <summary>
/// Keeps the bounds of the table on its object, measured after each reposition, and tells its
/// listeners when they change.
/// </summary>
[RequireComponent( typeof( UITable ) )]
public class TableBounds : MonoBehaviour
{
	public event Action onReposition;

	private UITable mTable;
	private Bounds mBounds;

	/// <summary>
	/// Bounds of the table's widgets in the table's space.
	/// </summary>
	public Bounds bounds { get { return mBounds; } }

	public Transform tableTransform { get { return transform; } }

	void Awake()
	{
		mTable = GetComponent<UITable>();
		if ( mTable != null ) { mTable.onReposition += tableRepositioned; }
	}

	void OnDestroy()
	{
		if ( mTable != null ) { mTable.onReposition -= tableRepositioned; }
	}

	private void tableRepositioned()
	{
		UITableBuffered buffered = mTable as UITableBuffered;
		mBounds = buffered != null ? buffered.tableBounds : NGUIMath.CalculateRelativeWidgetBounds( transform );
		if ( onReposition != null ) { onReposition(); }
	}
}
