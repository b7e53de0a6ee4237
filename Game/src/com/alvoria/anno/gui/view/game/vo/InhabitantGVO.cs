/*
 * Plain data holder for an inhabitant group's amounts, level, upgrade readiness and costs;
 * upgradeCosts stays null until assigned.
 */
using System;
using flash;
using flash.events;
using mx.collections;

namespace com.alvoria.anno.gui.view.game.vo {
 public class InhabitantGVO : flash.Object {
  public int currentAmount;
  public int maxAmount;

  public bool readyForUpgrade;
  public int currentLevel;
  public ArrayCollection upgradeCosts;
 }
}
