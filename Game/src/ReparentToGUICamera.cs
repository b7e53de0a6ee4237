using UnityEngine;

/// <summary>
/// Add this script to move instances nested in their prefabs to the GUI Camera.
///
/// I usually work on screens resting on the immoveable many gui cameras.
/// This class solves this.
///
/// It is recommended to add the name of the to be selected gameobject to be moved
/// so as to allow faster performance and not getting the wrong GO!
/// </summary>
public class ReparentToGUICamera : MonoBehaviour
{
    private const string GUI_CAMERA_NAME = "GUI Camera";

    public static string checkForName = null;

    private static GameObject guiCam = null;

    /// <summary>
    /// With checkForName set, every instance with a different name destroys its own object instead
    /// of moving.
    /// </summary>
    public void Awake()
    {
        if (checkForName != null && checkForName != this.name) {
            // we want to move just one named gameobject, so we remove this once it applies the checkForName value
            Destroy(this.gameObject);
        }
        else {
            // The camera is looked up by name once and cached for all instances.
            if (guiCam == null) {
                guiCam = GameObject.Find(GUI_CAMERA_NAME);
            }

            if (guiCam != null) {
                // Sits at the camera's origin with unit scale.
                this.transform.parent = guiCam.transform;

                this.transform.localPosition = Vector3.zero;
                this.transform.localScale = Vector3.one;

                // Disabled once moved; if the camera is not found the object stays where it was.
                this.enabled = false;
            }
        }
    }
}
