/*
 * Inspector settings choosing which isometric map details are logged and how often.
 */
using UnityEngine;

public class IsoMapLogger : MonoBehaviour {
    // determine what information should be logged
    public bool blockingPreview = false;
    public bool buildingRenderMode = false;
    public bool renderModTag = false;
    public bool buildings = false;
    public bool streetBits = false;
    public bool fieldType = false;
    public bool deposit = false;
    public bool fogBorder = false;
    public bool streetConnections = false;
    public bool logCallback = false;

    // time between logs
    public float logIntervalSecs = 10.0f;
}
