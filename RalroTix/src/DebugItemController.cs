using UnityEngine;

/// <summary>
/// One row of the DebugOSD: a caption and a message label, both drawn in the row's colour.
/// </summary>
public class DebugItemController : MonoBehaviour {
  public UILabel captionLabel;
  public UILabel messageLabel;

  public string caption {
    get { return captionLabel != null ? captionLabel.text : null; }
    set { if ( captionLabel != null ) captionLabel.text = value; }
  }

  public string message {
    get { return messageLabel != null ? messageLabel.text : null; }
    set { if ( messageLabel != null ) messageLabel.text = value; }
  }

  public Color color {
    get { return captionLabel != null ? captionLabel.color : Color.white; }
    set {
      if ( captionLabel != null ) captionLabel.color = value;
      if ( messageLabel != null ) messageLabel.color = value;
    }
  }
}
