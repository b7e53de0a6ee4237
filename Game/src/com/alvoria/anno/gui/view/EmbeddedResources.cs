/*
 * Static icon and graphic lookups keyed by names, types, levels or flags. Every method here
 * ignores its arguments and returns null, so callers receive no Class or Bitmap from this class.
 * The only concrete asset is farmFieldIconMultiSelectBitmap, an empty Bitmap created once and
 * shared by all users.
 */
using flash.display;
using flash;
using System;
using mx.core;
using com.alvoria.anno.mail;

namespace com.alvoria.anno.gui.view {
 public class EmbeddedResources {
  /// <summary>
  /// Created once when the class initializes and shared as a static readonly reference. The field
  /// can't be reassigned, but the Bitmap object it points to can still be changed.
  /// </summary>
  public static readonly Bitmap farmFieldIconMultiSelectBitmap = new Bitmap();

  /// <summary>
  /// Adds no members to Bitmap, so an instance behaves as a plain Bitmap.
  /// </summary>
  public class noIconIcon : Bitmap {
  }

  public static Class iconForAscensionTooltip(game.vo.AscensionGVO ascensionGVO) {
   return null;
  }

  public static Class iconForMailType(MailType type) {
   return null;
  }

  public static Class iconForNotificationType(int type) {
   return null;
  }

  public static Class iconForChatChannel(string name) {
   return null;
  }

  public static Class iconForNeed(string name) {
   return null;
  }

  public static Class iconForAttractionArea(string name) {
   return null;
  }

  /// <summary>
  /// Returns null for any building name, upgrade level and showArrow value.
  /// </summary>
  public static Bitmap iconForUpgradableBuilding(string buildingName, int upgradeLevel, bool showArrow = false) {
   return null;
  }

  public static Bitmap iconForPremiumBuilding(string buildingName, bool premium) {
   return null;
  }

  public static Class iconForExternalInput(string type) {
   return null;
  }

  public static Class iconForLevel(string type) {
   return null;
  }

  public static Class iconForAscensionRightLevel(int level) {
   return null;
  }

  public static Class iconForInhabitantsFamily(string civilizationLevel) {
   return null;
  }

  public static Class iconForInhabitantsBuilding(string civilizationLevel) {
   return null;
  }


  public static Class iconForShipConstructionCategory(string category) {
   return null;
  }

  public static Bitmap iconForInfoLayer(string type) {
   return null;
  }

  public static Class iconForShipTask(flash.Object _shipObject) {
   return null;
  }

  public static Class iconForSlotType(int type) {
   return null;
  }

  public static Class iconForSkill(string type) {
   return null;
  }

  /// <summary>
  /// state is never read, and the result is null for every quest giver.
  /// </summary>
  public static Bitmap getQuestGiverGraphic(string questgiver, int state) {
   return null;
  }

  public static Class getNPCAvatarIcon(string avatar) {
   return null;
  }

  public static Bitmap getQuestPanelMoodBackgroundGraphicForQuestGiver(string questgiver) {
   return null;
  }

  public static Bitmap getQuestPanelMoodBackgroundGraphicForEvent(string eventName) {
   return null;
  }

  /// <summary>
  /// Returns null for any name, so a caller can't tell a known icon from an unknown one.
  /// </summary>
  public static Class getEmbeddedIcon(string iconName) {
   return null;
  }
 }
}
