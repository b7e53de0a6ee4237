// Stand-in for NGUI's UIDraggablePanel: a clipped panel whose content is dragged, scrolled and kept within the clipped area, with momentum and a spring back.
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class UIDraggablePanel : MonoBehaviour
{
	public delegate void OnDragNotification();

	/// <summary>
	/// The axes the content moves along: (1,0,0) horizontal, (0,1,0) vertical.
	/// </summary>
	public Vector3 scale = new Vector3(0f, 1f, 0f);
	public bool restrictWithinPanel = true;
	/// <summary>
	/// Whether callers keep the content within the panel when it is shown again.
	/// </summary>
	public bool restrictBoundsOnActivate = true;
	public float scrollWheelFactor = 0f;
	/// <summary>
	/// Where ResetPosition shows the content: (0,0) its top-left, (1,1) its bottom-right.
	/// </summary>
	public Vector2 relativePositionOnReset = Vector2.zero;
	public UIScrollBar horizontalScrollBar;

	public OnDragNotification onDragStarted;
	public OnDragNotification onDragFinished;

	UIPanel mPanel;
	Vector3 mMomentum = Vector3.zero;
	Vector3 mSpring = Vector3.zero;
	bool mPressed = false;
	bool mDragStarted = false;
	bool mStartSet = false;
	Vector3 mStartPosition;

	public UIPanel panel
	{
		get
		{
			if (mPanel == null) mPanel = GetComponent<UIPanel>();
			return mPanel;
		}
	}

	/// <summary>
	/// Bounds of the content in the panel's space.
	/// </summary>
	public Bounds bounds { get { return NGUIMath.CalculateRelativeWidgetBounds(transform); } }

	/// <summary>
	/// How far the content moves in each frame after a drag is released.
	/// </summary>
	public Vector3 currentMomentum
	{
		get { return mMomentum; }
		set { mMomentum = value; }
	}

	public bool isPressed { get { return mPressed; } }

	/// <summary>
	/// Whether the content scrolls vertically: it moves along y and is taller than the clipped area.
	/// </summary>
	public bool shouldMoveVertically
	{
		get { return scale.y != 0f && panel.clipping != UIDrawCall.Clipping.None && bounds.size.y > panel.clipRange.w; }
	}

	void Start()
	{
		rememberStart();
	}

	void rememberStart()
	{
		if (mStartSet) return;
		mStartSet = true;
		mStartPosition = transform.localPosition;
	}

	/// <summary>
	/// Moves the content by the offset: the panel moves and its clipped area moves back, so the area stays in place.
	/// </summary>
	public void MoveRelative(Vector3 relative)
	{
		rememberStart();
		transform.localPosition += relative;
		Vector4 cr = panel.clipRange;
		cr.x -= relative.x;
		cr.y -= relative.y;
		panel.clipRange = cr;
	}

	/// <summary>
	/// Keeps the content within the clipped area, at once or by springing there. Returns whether it had to move.
	/// </summary>
	public bool RestrictWithinBounds(bool instant)
	{
		Bounds b = bounds;
		Vector3 constraint = panel.CalculateConstrainOffset(b.min, b.max);
		if (constraint.sqrMagnitude <= 0f) return false;
		if (instant)
		{
			mSpring = Vector3.zero;
			MoveRelative(constraint);
			mMomentum = Vector3.zero;
		}
		else
		{
			mSpring = constraint;
		}
		return true;
	}

	/// <summary>
	/// Stops a spring back that is under way.
	/// </summary>
	public void DisableSpring()
	{
		mSpring = Vector3.zero;
	}

	/// <summary>
	/// Stops any scrolling: the press, the momentum and the spring.
	/// </summary>
	public void endScroll()
	{
		mPressed = false;
		mDragStarted = false;
		mMomentum = Vector3.zero;
		mSpring = Vector3.zero;
	}

	/// <summary>
	/// Shows the content at relativePositionOnReset.
	/// </summary>
	public void ResetPosition()
	{
		SetDragAmount(relativePositionOnReset.x, relativePositionOnReset.y);
	}

	/// <summary>
	/// Moves the content back to where it was when the panel started, by springing there or (withTween false) at once.
	/// </summary>
	public void scrollBackToStartPosition(bool withTween = true)
	{
		rememberStart();
		Vector3 offset = mStartPosition - transform.localPosition;
		mMomentum = Vector3.zero;
		if (withTween)
		{
			mSpring = offset;
		}
		else
		{
			mSpring = Vector3.zero;
			MoveRelative(offset);
		}
	}

	/// <summary>
	/// Shows the part of the content at x and y (0 for left/top, 1 for right/bottom) along the axes it moves on.
	/// </summary>
	public void SetDragAmount(float x, float y)
	{
		Bounds b = bounds;
		Vector4 cr = panel.clipRange;
		float halfX = cr.z * 0.5f;
		float halfY = cr.w * 0.5f;
		Vector3 offset = Vector3.zero;
		if (scale.x != 0f && b.size.x > cr.z)
		{
			offset.x = cr.x - Mathf.Lerp(b.min.x + halfX, b.max.x - halfX, x);
		}
		if (scale.y != 0f && b.size.y > cr.w)
		{
			offset.y = cr.y - Mathf.Lerp(b.max.y - halfY, b.min.y + halfY, y);
		}
		mMomentum = Vector3.zero;
		mSpring = Vector3.zero;
		MoveRelative(offset);
	}

	/// <summary>
	/// A press on the content starts a drag; its release lets the content coast and spring back into the area.
	/// </summary>
	public void Press(bool pressed)
	{
		if (!enabled || !gameObject.activeInHierarchy) return;
		if (pressed)
		{
			mPressed = true;
			mDragStarted = false;
			mMomentum = Vector3.zero;
			mSpring = Vector3.zero;
		}
		else if (mPressed)
		{
			mPressed = false;
			if (restrictWithinPanel && mMomentum.sqrMagnitude <= 0f) RestrictWithinBounds(false);
			if (mDragStarted)
			{
				mDragStarted = false;
				if (onDragFinished != null) onDragFinished();
			}
		}
	}

	/// <summary>
	/// Moves the content by a drag of delta screen pixels along its axes.
	/// </summary>
	public void Drag(Vector2 delta)
	{
		if (!enabled || !mPressed) return;
		if (!mDragStarted)
		{
			mDragStarted = true;
			if (onDragStarted != null) onDragStarted();
		}
		float adjustment = UIRoot.GetPixelSizeAdjustment(gameObject);
		Vector3 offset = Vector3.Scale(new Vector3(delta.x, delta.y, 0f) * adjustment, scale);
		MoveRelative(offset);
		mMomentum = offset;
	}

	/// <summary>
	/// Scrolls the content by delta times scrollWheelFactor along its axes.
	/// </summary>
	public void Scroll(float delta)
	{
		if (!enabled || scrollWheelFactor == 0f) return;
		mSpring = Vector3.zero;
		MoveRelative(scale * (delta * scrollWheelFactor));
		if (restrictWithinPanel) RestrictWithinBounds(false);
	}

	/// <summary>
	/// Fits the scroll bars to the part of the content that is shown; they are not drawn, so there is nothing to do.
	/// </summary>
	public void UpdateScrollbars(bool recalculateBounds)
	{
	}

	void LateUpdate()
	{
		if (mPressed) return;
		float dt = Time.deltaTime;
		if (mSpring.sqrMagnitude > 0f)
		{
			Vector3 step = mSpring.sqrMagnitude < 0.0001f ? mSpring : mSpring * (1f - Mathf.Exp(-13f * dt));
			mSpring -= step;
			MoveRelative(step);
		}
		else if (mMomentum.sqrMagnitude > 0f)
		{
			MoveRelative(mMomentum);
			mMomentum *= Mathf.Exp(-9f * dt);
			if (mMomentum.sqrMagnitude < 0.0001f)
			{
				mMomentum = Vector3.zero;
				if (restrictWithinPanel) RestrictWithinBounds(false);
			}
		}
	}
}
