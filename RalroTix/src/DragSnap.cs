/*
 * Snaps a dragged object to one of its spring positions when the user releases it after dragging.
 * Start fetches the snap data for objectToSnap and picks a comparer according to snapMode. OnDrag
 * records the last drag delta. On release, OnPress reduces the spring positions to a single one
 * with that comparer and triggers it. A press can also send the callOnPress message to
 * eventReceiver.
 */
using System;

using UnityEngine;

using RalroTix;
using RalroTix.Util;

public class DragSnap : MonoBehaviour, IPressAble, IDragAble {
  public enum Mode {
    TO_NEAREST,
    TO_NEAREST_IN_MOVE_DIRECTION
  }

  public string callOnPress = string.Empty;
  public GameObject objectToSnap;
  public DragSnap.Mode snapMode = DragSnap.Mode.TO_NEAREST;

  /**
   * The spring position with index disableSpringPositionAtIndex can only be selected if user
   * presses the current spring position.
   */

  public int disableSpringPositionAtIndex = -1;
  public GameObject eventReceiver;

  public int defaultSpringPositionIndex;

  private NGUIUtil.SnapObjectData mSnapObjectData;
  private Vector2 mMoveDirection;
  /// <summary>
  /// The comparer takes the object's position, the move direction and two candidates, and returns
  /// the preferred candidate.
  /// </summary>
  private Func<Vector3, Vector3, SpringPosition, SpringPosition, SpringPosition> mGetNearer;
  private bool mWasDragged;

  public bool wasDragged { get { return mWasDragged; } }

  public void Awake() {
    // Cached once, so each release reuses the same delegate bound to this instance.
    mCachedGetNearerSpringPosition = getNearerSpringPosition;
  }

  public void Start() {
    // The null-coalescing keeps any value already assigned before Start.
    mSnapObjectData = mSnapObjectData ?? NGUIUtil.retrieveSnapObjectData( objectToSnap );
    mGetNearer = mGetNearer ?? selectGetNearerFunction( snapMode );
  }

  private Func<Vector3, Vector3, SpringPosition, SpringPosition, SpringPosition> selectGetNearerFunction( Mode mode ) {
    switch ( mode ) {
      case Mode.TO_NEAREST:
        return SnapToInternals.getNearer;
      case Mode.TO_NEAREST_IN_MOVE_DIRECTION:
        return SnapToInternals.getNearerInCurrentMoveDirection;
      default:
        return null;
    }
  }

  public int getNearestSpringPositionIndex() {
    SpringPosition[] springPositions = mSnapObjectData.springPositionTrigger.springPositions;

    int springPosIdx = -1;
    // Only the y distance is compared. The index stays -1 for an empty array, and a position
    // 1000000 or more away is never picked.
    float shortestDist = 1000000f;
    for ( int idx = 0; idx < springPositions.Length; idx++ ) {
      float yDist = Math.Abs( mSnapObjectData.objectToSnap.localPosition.y - springPositions[idx].target.y );

      if ( yDist < shortestDist ) {
        springPosIdx = idx;
        shortestDist = yDist;
      }
    }

    return springPosIdx;
  }

  public void snapTo( int idx ) {
    // Out-of-range indices, including -1, are ignored.
    if ( idx > -1 && mSnapObjectData.springPositionTrigger.springPositions.Length > idx ) {
      springPositionTrigger.trigger( mSnapObjectData.springPositionTrigger.springPositions[idx] );
    }
  }

  public void OnPress( bool pressed ) {
    if ( pressed && eventReceiver != null && !callOnPress.isNullOrEmpty() ) {
      eventReceiver.SendMessage( callOnPress );
    }

    if ( !pressed && mWasDragged ) {
      mWasDragged = false;

      // fold receives null as its start value. Both comparers return the other candidate when one
      // of them is null, so the first non-null position seeds the comparison.
      SpringPosition nearer = springPositions.fold( null, mCachedGetNearerSpringPosition );
      SpringPosition nonSelectableSpringPosition = null;

      // The substitution applies only when both indices are set and fall inside the array.
      if ( disableSpringPositionAtIndex > -1 && defaultSpringPositionIndex > -1 && mSnapObjectData.springPositionTrigger.springPositions.Length > disableSpringPositionAtIndex && mSnapObjectData.springPositionTrigger.springPositions.Length > defaultSpringPositionIndex ) {
        nonSelectableSpringPosition = mSnapObjectData.springPositionTrigger.springPositions[disableSpringPositionAtIndex];
      }

      // If the disabled position won, the default position is used instead.
      if ( nonSelectableSpringPosition != null && nearer == nonSelectableSpringPosition ) {
        nearer = mSnapObjectData.springPositionTrigger.springPositions[defaultSpringPositionIndex];
      }

      if ( nearer != null ) {
        springPositionTrigger.trigger( nearer );
      }
    }
  }

	private System.Func<SpringPosition, SpringPosition, SpringPosition> mCachedGetNearerSpringPosition;

  private SpringPosition getNearerSpringPosition( SpringPosition current, SpringPosition each ) {
    return mGetNearer( mSnapObjectData.objectToSnap.localPosition, mMoveDirection, current, each );
  }

  public void OnDrag( Vector2 delta ) {
    mWasDragged = true;
    // Only the latest delta is kept, so the move direction reflects the last drag step.
    mMoveDirection = delta;

    springPositions.disableAll();
  }

  private SpringPosition[] springPositions { get { return springPositionTrigger.springPositions; } }

  private SpringPositionTrigger springPositionTrigger { get { return mSnapObjectData.springPositionTrigger; } }
}

internal static class SnapToInternals {
  /// <summary>
  /// Ties in squared distance go to candidateB.
  /// </summary>
  public static SpringPosition getNearer( Vector3 currentPosition, Vector3 moveDirection, SpringPosition candidateA, SpringPosition candidateB ) {
    if ( candidateA == null ) {
      return candidateB;
    }

    if ( candidateB == null ) {
      return candidateA;
    }

    float sqrDistCandidateA = candidateA.target.sqrDistanceTo( currentPosition );
    float sqrDistCandidateB = candidateB.target.sqrDistanceTo( currentPosition );
    return sqrDistCandidateA < sqrDistCandidateB ? candidateA : candidateB;
  }

  public static SpringPosition getNearerInCurrentMoveDirection( Vector3 currentPosition, Vector3 moveDirection, SpringPosition candidateA, SpringPosition candidateB ) {
    if ( candidateA == null ) {
      return candidateB;
    }

    if ( candidateB == null ) {
      return candidateA;
    }

    Vector3 candidateDirectionA = ( candidateA.target - currentPosition );
    Vector3 candidateDirectionB = ( candidateB.target - currentPosition );

    float sqrDistCandidateA = candidateDirectionA.sqrMagnitude;
    float sqrDistCandidateB = candidateDirectionB.sqrMagnitude;

    // A candidate lies in the move direction when the dot product of the move and the offset to
    // that candidate is positive.
    bool candidateAInSamePosDir = Vector3.Dot( moveDirection, candidateDirectionA ) > 0;
    bool candidateBInSamePosDir = Vector3.Dot( moveDirection, candidateDirectionB ) > 0;

    // A candidate ahead of the move wins over one that is not, even if it is farther away. At
    // (0,0) moving (0,5), A at (0,100) beats B at (0,-10). When both or neither are ahead, the
    // closer one wins.
    if ( candidateAInSamePosDir && !candidateBInSamePosDir ) {
      return candidateA;
    } else if ( candidateBInSamePosDir && !candidateAInSamePosDir ) {
      return candidateB;
    } else {
      return sqrDistCandidateA < sqrDistCandidateB ? candidateA : candidateB;
    }
  }
}
