// Stand-in for NGUI's UITable: lays out its child transforms in rows and columns by the bounds of their widgets.
using System.Collections.Generic;
using UnityEngine;

public class UITable : MonoBehaviour
{
	public delegate void OnReposition();

	public enum Direction
	{
		Down,
		Up,
	}

	/// <summary>
	/// Children per row; 0 puts them all in one row.
	/// </summary>
	public int columns = 0;
	public Direction direction = Direction.Down;
	/// <summary>
	/// Space on each side of every cell.
	/// </summary>
	public Vector2 padding = Vector2.zero;
	/// <summary>
	/// Sorts the children by name before the layout.
	/// </summary>
	public bool sorted = false;
	/// <summary>
	/// Leaves inactive children out of the layout.
	/// </summary>
	public bool hideInactive = true;
	/// <summary>
	/// Skips children that are not active themselves, even when hideInactive keeps them.
	/// </summary>
	public bool ignoreInactiveChildrenOnReposition = false;
	/// <summary>
	/// Moves the table back into its panel's clipped area after a layout.
	/// </summary>
	public bool keepWithinPanel = false;
	/// <summary>
	/// Puts every child at the fixed x (or y) instead of laying it out along that axis.
	/// </summary>
	public bool fixedXPosition = false;
	public float fixedXOffset = 0f;
	public bool fixedYPosition = false;
	public float fixedYOffset = 0f;

	/// <summary>
	/// Lays the table out again in the next LateUpdate.
	/// </summary>
	public bool repositionNow = false;
	public OnReposition onReposition;

	protected UIPanel mPanel;
	protected UIDraggablePanel mDrag;
	bool mStarted = false;

	public bool hasBeenStarted
	{
		get { return mStarted; }
		protected set { mStarted = value; }
	}

	/// <summary>
	/// The children that take part in the layout, in transform order or by name when sorted.
	/// </summary>
	public List<Transform> children
	{
		get
		{
			List<Transform> list = new List<Transform>();
			Transform myTrans = transform;
			for (int i = 0; i < myTrans.childCount; ++i)
			{
				Transform child = myTrans.GetChild(i);
				if (child != null && child.gameObject != null && (!hideInactive || NGUITools.GetActive(child.gameObject))) list.Add(child);
			}
			if (sorted) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
			return list;
		}
	}

	public virtual void Start()
	{
		mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
		mDrag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
		hasBeenStarted = true;
		Reposition();
	}

	public virtual void LateUpdate()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	/// <summary>
	/// Lays out the children; before Start the layout waits for it.
	/// </summary>
	public virtual void Reposition()
	{
		if (!hasBeenStarted)
		{
			repositionNow = true;
			return;
		}

		List<Transform> list = children;
		if (list.Count > 0) RepositionVariableSize(list);

		if (mDrag != null)
		{
			mDrag.UpdateScrollbars(true);
			if (keepWithinPanel) mDrag.RestrictWithinBounds(true);
		}
		else if (mPanel != null && keepWithinPanel)
		{
			mPanel.ConstrainTargetToBounds(transform, true);
		}
		if (onReposition != null) onReposition();

		repositionParentTables();
	}

	/// <summary>
	/// Each cell is as wide as the widest child of its column and as tall as the tallest of its row.
	/// </summary>
	protected void RepositionVariableSize(List<Transform> children)
	{
		float x = 0f;
		float y = 0f;

		int rows = columns > 0 ? children.Count / columns + 1 : 1;
		int cols = columns > 0 ? columns : children.Count;

		Bounds[,] bounds = new Bounds[rows, cols];
		Bounds[] boundsForCols = new Bounds[cols];
		Bounds[] boundsForRows = new Bounds[rows];

		int col = 0;
		int row = 0;
		foreach (Transform child in children)
		{
			if (ignoreInactiveChildrenOnReposition && !child.gameObject.activeSelf) continue;

			Bounds b = NGUIMath.CalculateRelativeWidgetBounds(child);
			Vector3 scale = child.localScale;
			b.min = Vector3.Scale(b.min, scale);
			b.max = Vector3.Scale(b.max, scale);

			bounds[row, col] = b;
			boundsForCols[col].Encapsulate(b);
			boundsForRows[row].Encapsulate(b);

			if (++col >= columns && columns > 0)
			{
				col = 0;
				++row;
			}
		}

		col = 0;
		row = 0;
		foreach (Transform child in children)
		{
			if (ignoreInactiveChildrenOnReposition && !child.gameObject.activeSelf) continue;

			Bounds b = bounds[row, col];
			Bounds bx = boundsForCols[col];
			Bounds by = boundsForRows[row];

			Vector3 pos = child.localPosition;
			pos.x = x + b.extents.x - b.center.x;
			pos.x += b.min.x - bx.min.x + padding.x;

			if (direction == Direction.Down)
			{
				pos.y = -y - b.extents.y - b.center.y;
				pos.y += (b.max.y - b.min.y - by.max.y + by.min.y) * 0.5f - padding.y;
			}
			else
			{
				pos.y = y + b.extents.y - b.center.y;
				pos.y += (b.max.y - b.min.y - by.max.y + by.min.y) * 0.5f + padding.y;
			}

			x += bx.max.x - bx.min.x + padding.x * 2f;

			if (fixedXPosition) pos.x = fixedXOffset;
			if (fixedYPosition) pos.y = fixedYOffset;

			child.localPosition = pos;

			if (++col >= columns && columns > 0)
			{
				col = 0;
				++row;
				x = 0f;
				y += by.size.y + padding.y * 2f;
			}
		}
	}

	/// <summary>
	/// Tables that hold this one lay themselves out again in their next LateUpdate, as this one's size may have changed.
	/// </summary>
	protected void repositionParentTables()
	{
		Transform parent = transform.parent;
		UITable table = parent != null ? NGUITools.FindInParents<UITable>(parent.gameObject) : null;
		while (table != null)
		{
			table.repositionNow = true;
			parent = table.transform.parent;
			table = parent != null ? NGUITools.FindInParents<UITable>(parent.gameObject) : null;
		}
	}
}
