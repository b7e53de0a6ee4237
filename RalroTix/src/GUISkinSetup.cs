/*
 * Publishes the skin of the last GUISkinSetup to run Awake through a static accessor.
 */
using UnityEngine;

public class GUISkinSetup : MonoBehaviour {

	private static GUISkinSetup sInstance;

	public GUISkin skin;
	
	public void Awake() {
		sInstance = this;
	}

	public static GUISkin instance() {
		return sInstance.skin;
	}
}
