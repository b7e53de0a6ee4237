/*
 * Keeps a target transform placed and scaled relative to a table's bounds, recomputing whenever
 * the table raises its reposition event. Awake falls back to this object's own transform and
 * TableBounds and subscribes. OnDestroy unsubscribes, so the table keeps no handler for a
 * destroyed component.
 */
using UnityEngine;

using RalroTix.Util;

public class DependOnTable : MonoBehaviour {
  /// <summary>
  /// The values act as multipliers of the bounds extents. ADD moves that axis to the positive edge,
  /// SUBTRACT to the negative edge, and NONE leaves the axis where it is.
  /// </summary>
  public enum TranslationAdjustmentMode {
    NONE = 0,
    ADD = 1,
    SUBTRACT = -1
  }

  public Transform target;
  public TableBounds table;
  public Vector3 initialOffsetFromDependencyCenter;
  public TranslationAdjustmentMode adjustmentX;
  public TranslationAdjustmentMode adjustmentY;
  public TranslationAdjustmentMode adjustmentZ;

  public Vector3 initialScale;
  public Vector3 scaleAdjustment;

  public bool isTableBackground;

  public void Awake() {
    target = target != null ? target : this.transform;
    table = table != null ? table : GetComponent<TableBounds>();

    if ( table != null ) {
      table.onReposition += onReposition;
    }
  }

  public void OnDestroy() {
    if ( table != null ) {
      table.onReposition -= onReposition;
    }
  }

  private void onReposition() {
    var tableBounds = table.bounds;

    Vector3 offset = tableBounds.extents;
    // With extents (100, 20, 0), X set to ADD and Y set to SUBTRACT, the offset becomes (100, -20,
    // 0).
    offset.Scale( new Vector3( (int)adjustmentX, (int)adjustmentY, (int)adjustmentZ ) );

    Vector3 oldTargetPosition = target.localPosition;
    Vector3 newTargetPosition = table.tableTransform.localPosition;

    newTargetPosition += tableBounds.center;
    newTargetPosition += initialOffsetFromDependencyCenter;
    newTargetPosition += offset;

    target.localPosition = new Vector3( adjustmentX == TranslationAdjustmentMode.NONE ? oldTargetPosition.x : newTargetPosition.x, adjustmentY == TranslationAdjustmentMode.NONE ? oldTargetPosition.y : newTargetPosition.y, adjustmentZ == TranslationAdjustmentMode.NONE ? oldTargetPosition.z : newTargetPosition.z );

    // Scaling affects all three axes regardless of the adjustment modes: the table size times
    // scaleAdjustment, plus initialScale.
    Vector3 scaleSum = tableBounds.size;
    scaleSum.Scale( scaleAdjustment );
    scaleSum += initialScale;
    target.localScale = scaleSum;

    if ( isTableBackground ) {
      target.gameObject.SetActive( table.bounds.size.y > 50 );
    }
  }
}
