/*
 * Wraps the BuildingHandle found on the handle object in Awake and forwards show, hide, drag
 * parameters and item application to it.
 */
using UnityEngine;

public class DragHandleView : UiViewBehaviour
{

	public enum DisappearanceReason : byte
	{
		ACCEPTED,
		CANCELLED
	}
	
	public GameObject handle;
	
	BuildingHandle mHandle;
	
	#region Unity events
	
	public override void Awake()
	{
		base.Awake ();
		mHandle = handle.GetComponent<BuildingHandle> ();
	}
	
	#endregion
	
	#region Public methods

	public override void show ()
	{
		loadingRoot.SetActive(true);
		mHandle.show ();
		// A handle that is already being held keeps its controls collapsed; otherwise they open.
		if (mHandle.isBeingHeld) {
			mHandle.collapseControls ();
		} else {
			mHandle.expandControls ();
		}
	}

	public override void hide ()
	{
		// The handle is collapsed, hidden and closed before the root is turned off.
		mHandle.collapseControls ();
		mHandle.hide ();
		mHandle.close();
		loadingRoot.SetActive(false);
	}
	
	public void setParams(BuildingHandle.DragHandleParams data) 
	{
		mHandle.setDragParams (data);
	}

	public void onItemApplied()
	{
		mHandle.onItemApplied ();
	}
	
	#endregion

}
