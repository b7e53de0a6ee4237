using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using com.alvoria.anno.gui;
using AOT.Gui.Tree;

/// <summary>
/// Script for syncing transforms of two different views which are displayed simultaneously.
///
/// The source describes the transform which should lead the other.
/// To identify the other the view description has to be configured as well.
/// </summary>
public class ViewTransformSyncer : PureMVCBehaviour {

	/// <summary>
	/// The definition of the target view. Used to detect the other transform.
	/// </summary>
	public RalroTix.Gui.UiView viewDescription;
	/// <summary>
	/// Must be assigned before Awake, which reads its position.
	/// </summary>
	public Transform source;

	private Transform mTargetTransform;
	private Vector3 mOrigSourcePosition;
	private Vector3 mOrigTargetPosition;

	public void Awake() {
		mOrigSourcePosition = source.localPosition;
	}

	public void LateUpdate () {

		// The target is searched each frame until some mediator's view matches viewDescription.
		if (mTargetTransform == null) {
			searchTargetTransform();
		}

		if (mTargetTransform != null) {
			updateTargetPosition();
		}
	}

	private void searchTargetTransform() {

		foreach (var mediator in facade.retrieveAllMediators()) {

			var view = mediator.viewComponent as UiViewBehaviour;

			if (isTargetView(view)) {
				mTargetTransform = view.transform;
				mOrigTargetPosition = mTargetTransform.localPosition;
				break;
			}
		}
	}

	private bool isTargetView(UiViewBehaviour view) {

		return view != null && view.viewDescription == viewDescription;
	}

	private void updateTargetPosition() {
		// Moves the target by the source's offset since Awake: source moved from (0,0) to (10,5),
		// target from (100,0) to (110,5).
		mTargetTransform.localPosition = mOrigTargetPosition + source.localPosition - mOrigSourcePosition;
	}

}
