/*
 * Periodically tests whether a list item inside an NGUI draggable panel is clipped by that panel,
 * and switches its drag handler and colliders off while it is out of view. OnEnable finds the
 * panel and starts a repeating check, and OnDisable stops it. When no draggable panel is found in
 * the parents, no check is scheduled.
 */
using UnityEngine;

// Triggers change in drag panel contents and box collider whenever item is clipped by the container panel
public class DisableClippedListItem : MonoBehaviour {
  private const string DISABLECOLLIDERSWHENCLIPPED = "disableCollidersWhenClipped";

  public float updateFrequency = 0.25f;
  public bool checkBoundsOnStart;

  public bool checkHorizontalBounds = true;
  public UIDragPanelContents dragPanelContentsToDisable;
  public BoxCollider boxColliderToDisable;

  [System.Serializable]
  public class ClippableButton {
    public Transform containerBoundsTransform;
    public BoxCollider boxColliderToDisable;
  }

  public ClippableButton[] buttonsInsideListItem;

  private UIDraggablePanel mDraggablePanel;
  private UIPanel mContainerPanel;

  private void Start() {
    // Start re-runs the enable path only when asked to and when no panel was found during
    // OnEnable.
    if ( checkBoundsOnStart && mDraggablePanel == null ) {
      OnEnable();
    }
  }

  private void OnEnable() {
    initializeProperties();

    if ( mDraggablePanel == null ) {
      mDraggablePanel = NGUITools.FindInParents<UIDraggablePanel>( gameObject );
    }
    if ( mDraggablePanel != null ) {
      mContainerPanel = mDraggablePanel.GetComponent<UIPanel>();
      // Cancelling first keeps repeated enables from stacking several repeating checks.
      CancelInvoke( DISABLECOLLIDERSWHENCLIPPED );
      InvokeRepeating( DISABLECOLLIDERSWHENCLIPPED, 0, updateFrequency );
    }
  }

  private void OnDisable() {
    CancelInvoke( DISABLECOLLIDERSWHENCLIPPED );
  }

  private void disableCollidersWhenClipped() {
    // Nothing changes while the panel is being pressed, so colliders keep their state during a
    // drag.
    if ( !mDraggablePanel.isPressed ) {
      Bounds bounds = NGUIMath.CalculateAbsoluteWidgetBounds( transform );

      Vector3 max = bounds.max;
      Vector3 min = bounds.min;

      if ( !checkHorizontalBounds ) {
        // Collapsing both x values to the centre means only vertical clipping counts. For example,
        // bounds from 10 to 30 both become 20.
        min.x = max.x = bounds.min.x + ( bounds.max.x - bounds.min.x ) * 0.5f;
      }

      // The item counts as visible when either its min or its max corner lies inside the panel's
      // clip area.
      bool enableMode = mContainerPanel.IsVisible( min ) || mContainerPanel.IsVisible( max );

      dragPanelContentsToDisable.enabled = enableMode;
      boxColliderToDisable.enabled = enableMode;

      foreach ( ClippableButton button in buttonsInsideListItem ) {
        if ( button != null ) {
          bounds = NGUIMath.CalculateAbsoluteWidgetBounds( button.containerBoundsTransform );
          enableMode = mContainerPanel.IsVisible( bounds.min ) || mContainerPanel.IsVisible( bounds.max );
          button.boxColliderToDisable.enabled = enableMode;
        }
      }
    }
  }

  private void initializeProperties() {
    if ( dragPanelContentsToDisable == null ) {
      dragPanelContentsToDisable = GetComponent<UIDragPanelContents>();
    }

    if ( boxColliderToDisable == null ) {
      boxColliderToDisable = GetComponent<BoxCollider>();
    }
  }
}
