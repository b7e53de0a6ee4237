/*
 * Wraps an ExpanderCollapserInternal in a MonoBehaviour, forwarding every call and query to the
 * instance held in expanderCollapser. Awake runs its initOnce and OnDestroy its destroy, so its
 * lifetime follows this component. Static delegates wrap the instance methods so an operation can
 * be passed around as a value.
 */
using UnityEngine;

public class ExpanderCollapser : MonoBehaviour {
  public enum Mode {
    COLLAPSED = 0,
    EXPANDED,
    COLLAPSING,
    EXPANDING,
    SMALL
  };

  /// <summary>
  /// Handed through executeAction to ExpanderCollapserInternal, which chooses the operation.
  /// </summary>
  public enum ExpanderCollapserAction {
    NO_ACTION,
    EXPAND,
    EXPAND_NOW,
    COLLAPSE,
    COLLAPSE_NOW,
    FORCE_EXPAND
  };

  public ExpanderCollapserInternal expanderCollapser;

  /// <summary>
  /// Each delegate calls the matching instance method on the expander passed in.
  /// </summary>
  public static readonly System.Action<ExpanderCollapser> EXPAND = ( ExpanderCollapser ex ) => {
    ex.expand();
  };

  public static readonly System.Action<ExpanderCollapser> COLLAPSE = ( ExpanderCollapser ex ) => {
    ex.collapse();
  };

  public static readonly System.Action<ExpanderCollapser> TOGGLE = ( ExpanderCollapser ex ) => {
    ex.toggle();
  };

  public static readonly System.Action<ExpanderCollapser> EXPAND_NOW = ( ExpanderCollapser ex ) => {
    ex.expandNow();
  };

  public static readonly System.Action<ExpanderCollapser> COLLAPSE_NOW = ( ExpanderCollapser ex ) => {
    ex.collapseNow();
  };

  public static readonly System.Func<ExpanderCollapser, bool> IS_EXPANDED = ( ExpanderCollapser ex ) => {
    return ex.isExpanded();
  };

  public void Awake() {
    // Every call goes to expanderCollapser, which must be assigned in the inspector or Awake
    // throws.
    expanderCollapser.initOnce();
  }

  /// <summary>
  /// Pairs with initOnce in Awake.
  /// </summary>
  public void OnDestroy() {
    expanderCollapser.destroy();
  }

  public void expand() {
    expanderCollapser.expand();
  }

  public void expandNow() {
    expanderCollapser.expandNow();
  }

  public void collapse() {
    expanderCollapser.collapse();
  }

  public void collapseNow() {
    expanderCollapser.collapseNow();
  }

  public void toggle() {
    expanderCollapser.toggle();
  }

  public void toggleNow() {
    expanderCollapser.toggleNow();
  }

  public void expandIf( bool shouldExpand ) {
    expanderCollapser.expandIf( shouldExpand );
  }

  public void collapseIf( bool shouldCollapse ) {
    expanderCollapser.collapseIf( shouldCollapse );
  }

  public bool isExpanded() {
    return expanderCollapser.IsExpanded;
  }

  public bool isInTransition() {
    // Only EXPANDING and COLLAPSING count as transitions.
    return mode == Mode.EXPANDING || mode == Mode.COLLAPSING;
  }

  public bool hasTweens() {
    return expanderCollapser.hasTweens();
  }

  /// <summary>
  /// Read from the internal object on each access, so it is never cached here.
  /// </summary>
  public Mode mode { get { return expanderCollapser.mode;} }

  /// <summary>
  /// Reads expander.expanderCollapser first, so a null expander throws NullReferenceException
  /// before the action is looked at.
  /// </summary>
  public static void executeAction( ExpanderCollapser expander, ExpanderCollapserAction actionToPerform ) {
    ExpanderCollapserInternal.executeAction( expander.expanderCollapser, actionToPerform );
  }
}
