using UnityEngine;

/// <summary>
/// Objects of the game scene that views, mediators and commands reach without a reference of
/// their own: each one is looked up in the scene the first time it is asked for, and again
/// once the object found before has been destroyed. Null while the scene holds none.
/// </summary>
public static class AotGlobals
{
	private static Main sMain;
	private static GeneralInputReader sGeneralInputReader;
	private static GameInputReader sGameInputReader;
	private static ABEInputReader sIslandCycleInput;
	private static ScreenReactor sScreenReactor;
	private static TintColors sTintColors;
	private static Camera sGuiCamera;

	public static Main main { get { return find(ref sMain); } }

	/// <summary>
	/// The reader of touch gestures on the interface.
	/// </summary>
	public static GeneralInputReader generalInputReader { get { return find(ref sGeneralInputReader); } }

	/// <summary>
	/// The reader of touch gestures on the island (panning, zooming, tapping buildings).
	/// </summary>
	public static GameInputReader gameInputReader { get { return find(ref sGameInputReader); } }

	/// <summary>
	/// The reader of drags on the island carousel.
	/// </summary>
	public static ABEInputReader islandCycleInput { get { return find(ref sIslandCycleInput); } }

	public static ScreenReactor screenReactor { get { return find(ref sScreenReactor); } }

	public static TintColors tintColors { get { return find(ref sTintColors); } }

	/// <summary>
	/// The camera of the interface: the one the NGUI event camera sits on.
	/// </summary>
	public static Camera guiCameraReference
	{
		get
		{
			if (sGuiCamera == null)
			{
				var uiCamera = Object.FindObjectOfType<UICamera>();
				sGuiCamera = uiCamera != null ? uiCamera.GetComponent<Camera>() : null;
			}
			return sGuiCamera;
		}
	}

	private static T find<T>(ref T cached) where T : Object
	{
		if (cached == null)
		{
			cached = Object.FindObjectOfType<T>();
		}
		return cached;
	}
}
