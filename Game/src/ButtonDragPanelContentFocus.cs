using System;
using System.Collections;

using UnityEngine;

/// <summary>
/// Scrolls the draggable panel this button sits in so that a content is in view: with
/// DragPanelContentToCenter set, that content moves to the centre of the panel's clipped area;
/// without it the panel moves to the local position offset. A click on the button triggers it.
/// </summary>
public class ButtonDragPanelContentFocus : MonoBehaviour
{
	public Transform DragPanelContentToCenter;
	/// <summary>
	/// The panel's target local position when no content is set to be centred.
	/// </summary>
	public Vector3 offset;
	/// <summary>
	/// Share of the remaining way the panel moves each second, as a spring.
	/// </summary>
	public float strength = 10f;

	private UIDraggablePanel mDragPanel;
	private int mRun;

	private UIDraggablePanel dragPanel
	{
		get { return mDragPanel ?? (mDragPanel = NGUITools.FindInParents<UIDraggablePanel>(gameObject)); }
	}

	public void OnClick()
	{
		trigger();
	}

	public void trigger()
	{
		trigger(0f, null);
	}

	/// <summary>
	/// Springs the panel to its target after the delay; onFinished runs once it is there. A newer
	/// trigger takes over from one still running, whose onFinished then does not run.
	/// </summary>
	public void trigger(float delay, Action onFinished)
	{
		if (!enabled || dragPanel == null)
		{
			return;
		}
		StartCoroutine(springToTarget(++mRun, delay, onFinished));
	}

	/// <summary>
	/// Puts the panel on its target at once.
	/// </summary>
	public void moveToOffsetPositionNow()
	{
		if (dragPanel == null)
		{
			return;
		}
		++mRun;
		dragPanel.DisableSpring();
		dragPanel.MoveRelative(targetPosition() - dragPanel.transform.localPosition);
	}

	private IEnumerator springToTarget(int run, float delay, Action onFinished)
	{
		if (delay > 0f)
		{
			yield return new WaitForSeconds(delay);
		}

		dragPanel.DisableSpring();
		while (run == mRun)
		{
			Vector3 remaining = targetPosition() - dragPanel.transform.localPosition;
			if (remaining.sqrMagnitude < 0.25f)
			{
				dragPanel.MoveRelative(remaining);
				if (onFinished != null)
				{
					onFinished();
				}
				yield break;
			}
			dragPanel.MoveRelative(remaining * Mathf.Clamp01(strength * Time.deltaTime));
			yield return null;
		}
	}

	/// <summary>
	/// Only the axes the panel scrolls along change.
	/// </summary>
	private Vector3 targetPosition()
	{
		Transform panelTransform = dragPanel.transform;
		Vector3 current = panelTransform.localPosition;
		Vector3 target = offset;
		if (DragPanelContentToCenter != null)
		{
			Vector4 clip = dragPanel.panel.clipRange;
			Vector3 content = panelTransform.InverseTransformPoint(DragPanelContentToCenter.position);
			target = current + new Vector3(clip.x - content.x, clip.y - content.y, 0f);
		}
		return new Vector3(dragPanel.scale.x != 0f ? target.x : current.x,
		                   dragPanel.scale.y != 0f ? target.y : current.y,
		                   current.z);
	}
}
