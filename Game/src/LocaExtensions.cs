/*
 * Extension methods that turn a string id into localized text by passing it, with a fixed
 * three-letter group code, to LocaManager.instance.getText. Two more turn a millisecond count into
 * a formatted duration through LocaManager.instance.formatDuration. The label methods differ only
 * in the group code they pass.
 */
using flash;
using com.alvoria.anno.gui.view;

public static class LocaExtensions {
  public static string asLocalizedLabel(this string id) {
  return getText("LAB", id);
 }

 public static string asLocalizedLabelButton(this string id) {
  return getText("LBU", id);
 }

 public static string asLocalizedItemEffect(this string id) {
  return getText("ITE", id);
 }

 public static string asLocalizedItemLabel(this string id) {
  return getText("ITL", id);
 }

 public static string asLocalizedResource(this string id) {
  return getText("RES", id);
 }

 public static string asLocalizedMoodItemText(this string id) {
  return getText("IMT", id);
 }

 public static string asLocalizedQuestLabel(this string id) {
  return getText("QUL", id);
 }

 public static string asLocalizedUPlayLoginLabel(this string id) {
  return getText("USI", id);
 }

 /// <summary>
 /// Shared lookup behind every label method; the third argument is always null.
 /// </summary>
 private static string getText(string group, string id) {
  return LocaManager.instance.getText(group, id, null);
 }

 /// <summary>
 /// The int and double overloads both pass ms and type unchanged to formatDuration, and type
 /// defaults to 0.
 /// </summary>
 public static string asIntDurationFromMs(this int ms, int type = 0) {
  return LocaManager.instance.formatDuration(ms, type);
 }

 public static string asDurationFromMs(this double ms, int type = 0) {
  return LocaManager.instance.formatDuration(ms, type);
 }
}
