/*
 * Mutable state of one harbour trade slot, with type holding one of the TYPE_ constants. The
 * constructor starts a new slot at id 0 with TYPE_EMPTY, not TYPE_UNDEFINED.
 */
using System;
using flash;
using com.alvoria.anno.gui.model.vo;
using mx.collections;

namespace com.alvoria.anno.gui.view.game.vo {
 public class HarbourSlotGVO : flash.Object {
  /// <summary>
  /// The only negative type value, kept apart from the 0 to 5 range.
  /// </summary>
  public const int TYPE_BUSY_WAIT_FOR_SERVER = -1;
  public const int TYPE_UNDEFINED = 0;
  public const int TYPE_EMPTY = 1;
  public const int TYPE_BUY = 2;
  public const int TYPE_SELL = 3;
  public const int TYPE_BUSY = 4;
  public const int TYPE_CARGO_FULL = 5;

  public int id;
  public bool isLeftSided;

  public int type;

  public int row;

  public double cost;

  public string partner;

  public string avatarImageName;

  public ShipGVO ship;

  public int timeRemaining;

  public double timeOut = -2;

  public double size;

  public double coins;

  /// <summary>
  /// Each slot creates its own MarketHouseItemGVO, so good is non-null from construction.
  /// </summary>
  public MarketHouseItemGVO good = new MarketHouseItemGVO();

  public int position { get; set; }

  public HarbourSlotGVO() {
   this.id = 0;
   this.type = TYPE_EMPTY;
  }
 }
}
