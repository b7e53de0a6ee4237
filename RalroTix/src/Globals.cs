/*
 * Holds shared static state for the scene: the first Globals to run Awake registers its GameObject
 * as the search root for findComponent and findComponents, and caches the ScreenCenter transform
 * by name. OnDestroy clears the root, and reset clears the two flags.
 */
using UnityEngine;
using RalroTix;

public class Globals : MonoBehaviour {

	public const string SCREEN_CENTER = "ScreenCenter";
	public const string ALERT_CAMERA = "AlertCamera";

    public static Event finishedStartup;
    public static Event islandChanged;
	
	public static bool isIslandLoaded;
	public static bool autoReconnect;
	private static GameObject instanceInternal;
	public static bool useAssetBundles;

	//-- common objects
	public static Transform screenCenter;

	public static Camera alertCamera {
		// Searched by name on every read, unlike screenCenter, which is looked up once in Awake.
		get { return findTransform( ALERT_CAMERA ).GetComponent<Camera>(); }
	}

	public static T findComponent<T>() where T : Component {
		// With no registered root this returns null instead of searching.
		if ( instance != null ) {
			return instance.GetComponentInChildren<T>();
		}
		return null;
	}

	public static T[] findComponents<T>() where T : Component {
		if ( instance != null ) {
			return instance.GetComponentsInChildren<T>();
		}
		return null;
	}
	
	protected static GameObject instance {
		get {
			return instanceInternal;
		}
		// Once a root is set, a non-null value is ignored, so later Globals keep the first one.
		// Null always clears it, as OnDestroy does.
		set {
			if (value != null && instanceInternal != null) {
				return;
			}
			instanceInternal = value;
		}
	}

	public static bool showAlert {
		get { return false; }
	}






    public virtual void Awake() {
		instance = gameObject;
		screenCenter = findTransform( SCREEN_CENTER );
		
	}

    private static Transform findTransform( string name ) {
		GameObject finder = GameObject.Find( name );
		if ( finder ) {
			return finder.transform;
		}
		return null;
	}


	public void OnDestroy() {
		instance = null;
	}

	public static void reset() {
		// Only these two flags are cleared; the root and screenCenter keep their values.
		isIslandLoaded = false;
		autoReconnect = false;
	}
}
