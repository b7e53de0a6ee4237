using System;
using System.Collections.Generic;
using System.Diagnostics;

using UnityEngine;

using RalroTix.Logging;

/**
 *
 * Developer visual debugging component.
 *
 * Needs a table to display the small item views. In each of these item view
 * two labels can be displayed: caption and message.
 *
 * This component supports ability to use the same item where changes to the DebugOSD-feature persist
 * between scenes. As a developer feature it is also lightweight on implementing doing nothing when preprocessor
 * 'ENABLE_LOGGER' is not defined.
 *
 * Need to set the debugItemTable-attribute for this component to work.
 *
 */
public class DebugOSD : MonoBehaviour {
  /**
     * Hold all DebugOSD instances for scene persistent upgrade of visualizations.
     */

  private static readonly List<DebugOSD> mInstances = new List<DebugOSD>( 1 );
  /// <summary>
  /// Entries are keyed by caption and outlive scenes, so a new instance in a later scene rebuilds
  /// every item already displayed.
  /// </summary>
  private static readonly Dictionary<string, DebugOSDEntry> mDebugItems = new Dictionary<string, DebugOSDEntry>( 10 );
  public static readonly Color DEFAULT_COLOR = new Color( 0.5f, 0.5f, 0.5f );
  public UITableAligned debugItemTable;
  public GameObject debugItemPrefab;
  private Transform mItemTableTransform;

  /// <summary>
  /// Unity cannot call a Conditional method as a message, so Start forwards to doStart, and the
  /// call vanishes when ENABLE_LOGGER is undefined.
  /// </summary>
  public void Start() {
    doStart();
  }

  [Conditional( "ENABLE_LOGGER" )]
  private void doStart() {
    mInstances.Add( this );

    if ( debugItemTable != null ) {
      this.mItemTableTransform = debugItemTable.transform;
    } else {
      Log.xwarn( tag, "Missing debugItemTable" );
    }

    if ( debugItemPrefab == null ) {
      Log.xwarn( tag, "Missing debugItemPrefab" );
    }

    // Replays every entry created before this instance existed, so an overlay in a new scene shows
    // the same items.
    foreach ( KeyValuePair<string, DebugOSDEntry> entry in mDebugItems ) {
      addDebugItem( entry.Value );
    }

    if ( mInstances.Count == 1 ) Log.xdebug( tag, "Creating first instance. [{0}]", mDebugItems.Count );
    else Log.xdebug( tag, "Creating instance [{0}]", mInstances.Count );
  }

  /// <summary>
  /// Clears both static lists, and the view objects already created stay in the scene; once reset,
  /// existing overlays get no new items until their Start runs again.
  /// </summary>
  public static void reset() {
    mDebugItems.Clear();
    mInstances.Clear();
  }

  [Conditional( "ENABLE_LOGGER" )]
  public static void display( string caption, string format, params object[] args ) {
    display( caption, DEFAULT_COLOR, format, args );
  }

  /**
     * Show a visual debugging item in the on screen display.
     */

  [Conditional( "ENABLE_LOGGER" )]
  public static void display( string caption, Color color, string format, params object[] args ) {
    DebugOSDEntry entry;
    // A repeated caption updates the existing entry, so each caption gives one row per instance
    // and no duplicates.
    if ( mDebugItems.TryGetValue( caption, out entry ) ) {
      entry.update( caption, color, format, args );
    } else {
      entry = new DebugOSDEntry( caption, color, format, args );
      mDebugItems.Add( caption, entry );
      // Only a new caption creates views, one on every live instance.
      foreach ( DebugOSD debugOSD in mInstances ) {
        debugOSD.addDebugItem( entry );
      }
    }
  }

  /// <summary>
  /// Assumes debugItemPrefab and debugItemTable are set; Start only warns when they are missing.
  /// </summary>
  private void addDebugItem( DebugOSDEntry debugEntry ) {
    GameObject item = Instantiate( debugItemPrefab ) as GameObject;
    DebugItemController controller = item.GetComponent<DebugItemController>();
    debugEntry.addVisualizer( controller );
    debugEntry.setup( controller );
    setupTransform( item );
    // Asks the table to lay out again so the new row takes its place.
    debugItemTable.repositionNow = true;
  }

  private void setupTransform( GameObject item ) {
    Transform trans = item.transform;
    // Reparenting keeps the world transform, so scale and position are reset afterwards to sit at
    // the table's local origin.
    trans.parent = mItemTableTransform;
    trans.localScale = Vector3.one;
    trans.localPosition = Vector3.zero;
  }

  internal class DebugOSDEntry {
    private readonly List<DebugItemController> mItemControllers = new List<DebugItemController>( 1 );
    private string mCaption;
    private string mMessage;
    private Color mColor;

    public DebugOSDEntry( string caption, Color color, string format, params object[] args ) {
      this.mCaption = caption;
      this.mColor = color;
      this.mMessage = formatMessage( format, args );
    }

    public void update( string caption, Color color, string format, params object[] args ) {
      this.mCaption = caption;
      this.mColor = color;
      this.mMessage = formatMessage( format, args );

      // Controllers whose objects were destroyed compare equal to null under Unity's equality, so
      // they are skipped with a warning and stay in the list.
      foreach ( DebugItemController item in mItemControllers ) {
        if ( item != null ) {
          setup( item );
        } else {
          Log.xwarn( "DebugOSD", "Item should'nt be null!" );
        }
      }
    }

    public string message { get { return mMessage; } }

    public string caption { get { return mCaption; } }

    public void setup( DebugItemController controller ) {
      controller.caption = mCaption;
      controller.message = mMessage;
      controller.color = mColor;
    }

    public void addVisualizer( DebugItemController visualizer ) {
      if ( visualizer != null ) {
        mItemControllers.Add( visualizer );
      } else {
        Log.xwarn( "DebugOSD", "visualizer == null" );
      }
    }

    private static string formatMessage( string format, params object[] args ) {
      // string.Format throws when format is null or when a placeholder index exceeds args.
      return string.Format( format, args );
    }
  }
}
