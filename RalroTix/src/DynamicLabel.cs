/*
 * Resizes and repositions other transforms to follow the size of a UILabel's text. Each Update
 * compares the label text with the last seen text. Only when it changed does it measure width and
 * height and pass them to every ScaledTransforms and MovedTransforms entry. Entries whose result
 * changed flag their nearest parent table for repositioning.
 */
using UnityEngine;
using System.Linq;
using System;

using RalroTix;
using RalroTix.Util;

[RequireComponent( typeof( UILabel ) )]
public class DynamicLabel : MonoBehaviour {
  [Serializable]
  public class ScaledTransforms {
    public Transform transform;

    public float widthDistanceToTextInPixels;
    public float heightDistanceToTextInPixels;
    public bool invertX;
    public bool invertY;

    public bool doAdjustTable;

    public bool adjustX = true;
    public bool adjustY = true;

    private UITableAligned mTable;

    /// <summary>
    /// Scale is the text size plus padding on both sides, negated when inverted. A width of 120
    /// with padding 10 gives 140, or -140 with invertX.
    /// </summary>
    internal void adjust( float textWidthInPixels, float textHeightInPixels ) {
      if ( transform == null ) {
        return;
      }

      Vector3 newScale = transform.localScale;

      if ( adjustX ) {
        newScale.x = ( invertX ? -1 : 1 ) * ( textWidthInPixels + 2 * widthDistanceToTextInPixels );
      }

      if ( adjustY ) {
        newScale.y = ( invertY ? -1 : 1 ) * ( textHeightInPixels + 2 * heightDistanceToTextInPixels );
      }

      // The table is flagged only when the scale actually changes.
      if ( newScale != transform.localScale ) {
        adjustTable();
      }

      transform.localScale = newScale;

      // doAdjustTable forces one reposition and then clears itself.
      if ( doAdjustTable ) {
        adjustTable();
        doAdjustTable = false;
      }
    }

    private void adjustTable() {
      // The parent table lookup is cached. When none is found, the search repeats on the next
      // call.
      if ( mTable == null ) {
        mTable = NGUITools.FindInParents<UITableAligned>( transform.gameObject );

        if ( mTable == null ) {
          return;
        }
      }

      mTable.repositionNow = true;
    }
  }

  [Serializable]
  public class MovedTransforms {
    public enum PivotPointX {
      LEFT,
      CENTER,
      RIGHT
    }

    public enum PivotPointY {
      TOP,
      CENTER,
      BOTTOM
    }

    public Transform transform;

    public float widthDistanceToTextInPixels;
    public float heightDistanceToTextInPixels;
    public bool invertX;
    public bool invertY;

    public bool adjustX = true;
    public bool adjustY = true;

    public PivotPointX pivotX = PivotPointX.CENTER;
    public PivotPointY pivotY = PivotPointY.CENTER;

    public float basePositionX;
    public float basePositionY;

    private UITable mTable;

    internal void adjust( float textWidthInPixels, float textHeightInPixels ) {
      if ( transform == null ) {
        return;
      }

      // The pivot chooses how much of the text size is added. LEFT adds the full width plus
      // padding, CENTER adds half the width plus padding, and RIGHT subtracts both the width and
      // the padding. With width 100 and padding 8, RIGHT gives basePositionX - 108.
      float widthPivotFraction = .5f;
      float widthDescribedPivotOffset = widthDistanceToTextInPixels;

      if ( pivotX == PivotPointX.LEFT ) {
        widthPivotFraction = 1f;
      } else if ( pivotX == PivotPointX.RIGHT ) {
        widthPivotFraction = -1f;
        widthDescribedPivotOffset = -widthDistanceToTextInPixels;
      }

      float heightPivotFraction = .5f;
      float heightDescribedPivotOffset = heightDistanceToTextInPixels;

      // Vertically, BOTTOM adds only the padding, CENTER adds half the height plus padding, and
      // TOP adds the full height minus the padding.
      if ( pivotY == PivotPointY.BOTTOM ) {
        heightPivotFraction = 0f;
      } else if ( pivotY == PivotPointY.TOP ) {
        heightPivotFraction = 1f;
        heightDescribedPivotOffset = -heightDistanceToTextInPixels;
      }

      Vector3 newPosition = transform.localPosition;

      if ( adjustX ) {
        newPosition.x = basePositionX + ( textWidthInPixels * widthPivotFraction + widthDescribedPivotOffset );
      }

      if ( adjustY ) {
        newPosition.y = basePositionY + ( textHeightInPixels * heightPivotFraction + heightDescribedPivotOffset );
      }

      // Only a moved position flags the parent UITable for repositioning.
      if ( newPosition != transform.localPosition ) {
        adjustTable();
      }

      transform.localPosition = newPosition;
    }

    private void adjustTable() {
      if ( mTable == null ) {
        mTable = NGUITools.FindInParents<UITable>( transform.gameObject );

        if ( mTable == null ) {
          return;
        }
      }

      mTable.repositionNow = true;
    }
  }

  public DynamicLabel.ScaledTransforms[] scaledTransforms;
  public DynamicLabel.MovedTransforms[] movedTransforms;

  public float minWidthInPixels;
  public float minHeightInPixels;

  private UILabel mLabel;
  private Transform mTransform;
  private String mLastText;

  public void Awake() {
    mLabel = GetComponent<UILabel>();
    mTransform = GetComponent<Transform>();
  }

  public void Update() {
    // Measuring runs only when the text differs from the last measured text.
    if ( string.Equals( mLabel.text, mLastText ) ) {
      return;
    }

    mLastText = mLabel.text;

    float textWidthInPixels = getTextWidth();
    float textHeightInPixels = getTextHeight();

    foreach ( ScaledTransforms scaledTransform in scaledTransforms ) {
      scaledTransform.adjust( textWidthInPixels, textHeightInPixels );
    }

    foreach ( MovedTransforms movedTransform in movedTransforms ) {
      movedTransform.adjust( textWidthInPixels, textHeightInPixels );
    }
  }

  private float getTextWidth() {
    // The width never drops below minWidthInPixels.
    return Mathf.Max( minWidthInPixels, NGUIUtil.getTextWidthInPixels( mLabel ) );
  }

  private float getTextHeight() {
    int lineCount = getLineCount();
    // Height is the line count times the label's local y scale, with minHeightInPixels as the
    // floor. Three lines at scale 20 give 60.
    float textHeight = Mathf.Max( minHeightInPixels, lineCount * mTransform.localScale.y );

    return textHeight;
  }

  private int getLineCount() {
    String text = mLabel.text;
    int lineCount = text.countChar( '\n' ) + 1;
    // A trailing newline adds no line: "ab\ncd\n" has two newlines, so the count of 3 becomes 2.
    // The lineCount > 1 check means last() is never called on an empty string.
    return lineCount > 1 && text.last() == '\n' ? lineCount - 1 : lineCount;
  }
}
