using UnityEngine;

/// <summary>
/// One entry of a UITableBuffered. The entry keeps its place, size and visibility while it has no
/// instance, so the table can lay out and scroll through entries whose views are not loaded.
/// Showing or hiding an entry is passed on through visibilityChanged, which loads or releases the
/// view and hands it back through instance.
/// </summary>
public class UITableBufferedEntry
{
	/// <summary>
	/// Called when the entry turns visible or hidden. reset is true for the first call after the
	/// table reset the visibility, e.g. on a reposition.
	/// </summary>
	public delegate void VisibilityChanged( UITableBufferedEntry entry, bool isVisible, bool reset );

	public string name;
	public Bounds widgetBounds;
	public VisibilityChanged visibilityChanged;

	private UITableBuffered mTable;
	private GameObject mInstance;
	private Vector3 mLocalPosition;
	private Vector3 mLocalScale = Vector3.one;
	private bool mIsVisible;
	private bool mVisibilityKnown;
	private bool mDoUpdateBounds;

	public UITableBufferedEntry()
	{
	}

	/// <summary>
	/// An entry for a child that is already in the table; the table above it measures it next.
	/// </summary>
	public UITableBufferedEntry( Transform child )
	{
		name = child.name;
		mLocalPosition = child.localPosition;
		mTable = NGUITools.FindInParents<UITableBuffered>( child.gameObject );
		instance = child.gameObject;
	}

	public void setTable( UITableBuffered table )
	{
		mTable = table;
		if ( mTable != null && mDoUpdateBounds ) { mTable.doUpdateBounds = true; }
	}

	/// <summary>
	/// The loaded view of the entry. A new instance is put at the entry's place and measured in
	/// the table's next LateUpdate; a released one is deactivated, which marks it as free.
	/// </summary>
	public GameObject instance
	{
		get { return mInstance; }
		set
		{
			if ( mInstance == value ) { return; }
			if ( mInstance != null && mInstance.activeSelf ) { mInstance.SetActive( false ); }
			mInstance = value;
			if ( mInstance != null )
			{
				Transform t = mInstance.transform;
				t.localPosition = mLocalPosition;
				mLocalScale = t.localScale;
				mDoUpdateBounds = true;
				if ( mTable != null ) { mTable.doUpdateBounds = true; }
			}
		}
	}

	public bool hasInstance { get { return mInstance != null; } }

	/// <summary>
	/// An entry without an instance takes part in the layout; one with an instance only while
	/// that is active.
	/// </summary>
	public bool activeSelf { get { return mInstance == null || mInstance.activeSelf; } }

	public bool doUpdateBounds { get { return mDoUpdateBounds; } }

	/// <summary>
	/// Measures the instance's widgets, relative to the instance.
	/// </summary>
	public void updateBounds()
	{
		if ( mInstance != null )
		{
			widgetBounds = NGUIMath.CalculateRelativeWidgetBounds( mInstance.transform );
		}
		mDoUpdateBounds = false;
	}

	public Vector3 localPosition
	{
		get { return mLocalPosition; }
		set
		{
			mLocalPosition = value;
			if ( mInstance != null ) { mInstance.transform.localPosition = value; }
		}
	}

	public Vector3 localScale { get { return mInstance != null ? mInstance.transform.localScale : mLocalScale; } }

	/// <summary>
	/// Setting a different visibility, or any after resetVisibility, calls visibilityChanged.
	/// </summary>
	public bool isVisible
	{
		get { return mIsVisible; }
		set
		{
			if ( mVisibilityKnown && mIsVisible == value ) { return; }
			bool reset = !mVisibilityKnown;
			mVisibilityKnown = true;
			mIsVisible = value;
			if ( visibilityChanged != null ) { visibilityChanged( this, value, reset ); }
		}
	}

	public void resetVisibility()
	{
		mVisibilityKnown = false;
	}
}
