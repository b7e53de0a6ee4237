using System;

using RalroTix;
using UnityEngine;

/// <summary>
/// The state of an expandable part of the interface, kept by an ExpanderCollapser (or directly by
/// a view): collapsed or expanded, or on the way between while its tweens play. The objects in
/// shownWhenExpanded are active exactly while it is expanded or expanding. invokeOnExpand or
/// invokeOnCollapse fire when a change is complete, invokeOnToggle with either; initOnce sets the
/// start state without firing anything.
/// </summary>
[Serializable]
public class ExpanderCollapserInternal {
  public static readonly Action<ExpanderCollapserInternal> INIT_ONCE = ( ExpanderCollapserInternal ex ) => {
    ex.initOnce();
  };

  public static readonly Action<ExpanderCollapserInternal> COLLAPSE = ( ExpanderCollapserInternal ex ) => {
    ex.collapse();
  };

  public bool startExpanded;
  public UITweener[] tweens = new UITweener[0];
  public GameObject[] shownWhenExpanded = new GameObject[0];

  public RalroTix.Event invokeOnExpand;
  public RalroTix.Event invokeOnCollapse;
  public RalroTix.Event invokeOnToggle;

  private ExpanderCollapser.Mode mMode = ExpanderCollapser.Mode.COLLAPSED;
  private bool mInitialized;
  /// <summary>
  /// Counts changes, so the end of an animation that was overtaken by another change is ignored.
  /// </summary>
  private int mChange;

  public ExpanderCollapser.Mode mode { get { return mMode; } }

  /// <summary>
  /// Expanded or on the way there.
  /// </summary>
  public bool IsExpanded {
    get { return mMode == ExpanderCollapser.Mode.EXPANDED || mMode == ExpanderCollapser.Mode.EXPANDING; }
  }

  public void initOnce() {
    if ( mInitialized ) {
      return;
    }
    mInitialized = true;
    mMode = startExpanded ? ExpanderCollapser.Mode.EXPANDED : ExpanderCollapser.Mode.COLLAPSED;
    showObjects( startExpanded );
  }

  /// <summary>
  /// Ends a running animation without its events.
  /// </summary>
  public void destroy() {
    ++mChange;
  }

  public bool hasTweens() {
    return tweens != null && tweens.Length > 0;
  }

  public void expand() {
    if ( !IsExpanded ) {
      change( true, hasTweens() );
    }
  }

  public void expandNow() {
    if ( mMode != ExpanderCollapser.Mode.EXPANDED ) {
      change( true, false );
    }
  }

  public void collapse() {
    if ( IsExpanded ) {
      change( false, hasTweens() );
    }
  }

  public void collapseNow() {
    if ( mMode != ExpanderCollapser.Mode.COLLAPSED ) {
      change( false, false );
    }
  }

  public void toggle() {
    if ( IsExpanded ) {
      collapse();
    } else {
      expand();
    }
  }

  public void toggleNow() {
    if ( IsExpanded ) {
      collapseNow();
    } else {
      expandNow();
    }
  }

  public void expandIf( bool shouldExpand ) {
    if ( shouldExpand ) {
      expand();
    } else {
      collapse();
    }
  }

  public void collapseIf( bool shouldCollapse ) {
    expandIf( !shouldCollapse );
  }

  public static void executeAction( ExpanderCollapserInternal expander, ExpanderCollapser.ExpanderCollapserAction actionToPerform ) {
    switch ( actionToPerform ) {
    case ExpanderCollapser.ExpanderCollapserAction.EXPAND:       expander.expand();      break;
    case ExpanderCollapser.ExpanderCollapserAction.EXPAND_NOW:   expander.expandNow();   break;
    case ExpanderCollapser.ExpanderCollapserAction.COLLAPSE:     expander.collapse();    break;
    case ExpanderCollapser.ExpanderCollapserAction.COLLAPSE_NOW: expander.collapseNow(); break;
    // Expands at once even from the middle of an animation, and fires the events again.
    case ExpanderCollapser.ExpanderCollapserAction.FORCE_EXPAND: expander.change( true, false ); break;
    }
  }

  private void change( bool expanding, bool animated ) {
    int change = ++mChange;
    if ( expanding ) {
      showObjects( true );
    }
    if ( !animated ) {
      finish( expanding );
      return;
    }
    mMode = expanding ? ExpanderCollapser.Mode.EXPANDING : ExpanderCollapser.Mode.COLLAPSING;
    float duration = 0f;
    foreach ( UITweener tween in tweens ) {
      if ( tween != null ) {
        tween.Play( expanding );
        duration = Mathf.Max( duration, tween.delay + tween.duration );
      }
    }
    E.execWithDelay( duration, () => {
      if ( change == mChange ) {
        finish( expanding );
      }
    } );
  }

  private void finish( bool expanded ) {
    mMode = expanded ? ExpanderCollapser.Mode.EXPANDED : ExpanderCollapser.Mode.COLLAPSED;
    if ( !expanded ) {
      showObjects( false );
    }
    EventExtensions.fire( expanded ? invokeOnExpand : invokeOnCollapse );
    EventExtensions.fire( invokeOnToggle );
  }

  private void showObjects( bool show ) {
    if ( shownWhenExpanded == null ) {
      return;
    }
    foreach ( GameObject each in shownWhenExpanded ) {
      if ( each != null ) {
        each.SetActive( show );
      }
    }
  }
}
