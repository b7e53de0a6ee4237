/*
 * Class to define the allowed zoom range of the camera and a transition value.
 */
[System.Serializable]
public class ZoomValues
{
  /// <summary>
  /// Values used unscaled until setDpiFactor multiplies them.
  /// </summary>
  public float defaultZoom = 2.0f;
  public float noIslandZoom = 0.5f;
  public float zoomMin = 0.615f;
  public float zoomMax = 1.625f;

  public float absoluteZoomMin = 0.4f;
  public float absoluteZoomMax = 2.5f;
  public float zoomIslandScreenTransition = 0.4001f;

  public ZoomValues()
  {
  }

  /// <summary>
  /// Copies every field, so scaling the copy leaves the source unchanged.
  /// </summary>
  public ZoomValues(ZoomValues zoomValues)
  {
    this.defaultZoom = zoomValues.defaultZoom;
    this.noIslandZoom = zoomValues.noIslandZoom;
    this.zoomMin = zoomValues.zoomMin;
    this.zoomMax = zoomValues.zoomMax;
    this.absoluteZoomMin = zoomValues.absoluteZoomMin;
    this.absoluteZoomMax = zoomValues.absoluteZoomMax;
    this.zoomIslandScreenTransition = zoomValues.zoomIslandScreenTransition;
  }

  /// <summary>
  /// Multiplies every value by the factor: with 2, zoomMin 0.615 becomes 1.23 and zoomMax 1.625
  /// becomes 3.25. Calling it twice compounds the scaling.
  /// </summary>
  public void setDpiFactor(float dpiFactor)
  {
    this.defaultZoom *= dpiFactor;
    this.noIslandZoom *= dpiFactor;
    this.zoomMin *= dpiFactor;
    this.zoomMax *= dpiFactor;
    this.absoluteZoomMin *= dpiFactor;
    this.absoluteZoomMax *= dpiFactor;
    this.zoomIslandScreenTransition *= dpiFactor;
  }
}
