using UnityEngine;
using RalroTix;

/// <summary>
/// Add this script to specific moving gameobjects, to calculate their position once
/// by converting the world coordinates into the guicamera localspace.
///
/// The coordinates are stored by gainresourecemanager. The manager is instanciated by the hudmediator.
/// </summary>
public class RegisterGainResourcePosition : MonoBehaviour
{
	public GainResourcesView.GainPositionType positionType;

	/// <summary>
	/// Registers a position a few frames after Awake, then removes its own object.
	/// </summary>
	public void Awake()
	{
		// delay the registration a bit, prevent any effect on performance
		E.execAfterNFrames(4, registerGainPosition);
	}

	private void registerGainPosition()
	{
		// calculate the windows position and register it at mediator
		AOT.Mediators.GainResourcesMediator.registerGainPosition(positionType, getLocalGUIPosition());

		// after the coordinate has been generated we can destroy the gameobject
		Destroy(this.gameObject);
	}

	private Vector3 getLocalGUIPosition()
	{
		Vector3 guiCameraPosition = AotGlobals.guiCameraReference.transform.position; // workaround: splitscreen cameras use different position, but they have same size
		// The camera position in this object's local space, negated, gives this object's offset
		// from the camera; depth is dropped.
		Vector3 localPosition = -transform.worldToLocalMatrix.MultiplyPoint(guiCameraPosition);
		localPosition.z = 0;
		return localPosition;
	}
}
