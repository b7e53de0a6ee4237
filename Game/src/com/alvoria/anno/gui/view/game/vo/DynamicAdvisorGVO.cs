/*
 * Mutable data object for one advisor window: its definition, buttons, point of interest and
 * alignment. advisorID is derived from advisorDefinition, so it reads null until a definition is
 * assigned, and hasAdvisorID compares against that derived value.
 */
using com.alvoria.anno.advisor;
using System;
using flash;

namespace com.alvoria.anno.gui.view.game.vo {
 public class DynamicAdvisorGVO : flash.Object {
  public const int HORIZONTAL_ALIGN_LEFT = 0;
  public const int HORIZONTAL_ALIGN_CENTER = 1;
  public const int HORIZONTAL_ALIGN_RIGHT = 2;

  public const int VERTICAL_ALIGN_TOP = 0;
  public const int VERTICAL_ALIGN_MIDDLE = 1;
  public const int VERTICAL_ALIGN_BOTTOM = 2;

  public string advisorID {
   // A null definition yields null instead of throwing.
   get { return this.advisorDefinition != null ? advisorDefinition.mId : null; }
  }

  public bool hasAdvisorID(string id) {
   // With no definition, hasAdvisorID(null) is true and any non-null id gives false.
   return advisorID == id;
  }

  public string name;
  public string groupID;
  public bool canBeMinimized;
  public bool hasOkButton;
  public bool hasGoToButton;
  public bool hasCloseButton;
  public bool okButtonHasBeenPressed;

  public AdvisorDefinition advisorDefinition;

  public Vector<AdvisorPositionDefinition> advisorPositionDefinition = new Vector<AdvisorPositionDefinition>();

  /// <summary>
  /// Together with pointOfInterestYPos, the default point is (600, 400) until a caller sets one.
  /// </summary>
  public double pointOfInterestXPos = 600;

  public double pointOfInterestYPos = 400;

  public int horizontalAlign;

  /// <summary>
  /// Vertical alignment defaults to middle, while horizontalAlign starts at 0, which equals
  /// HORIZONTAL_ALIGN_LEFT.
  /// </summary>
  public int verticalAlign = VERTICAL_ALIGN_MIDDLE;

  public int windowPosition;

  public string questGiver;

  public override string toString() {
   return string.Format("DynamicAdvisorGVO({0}, {1})", advisorID, name);
  }
 }
}
