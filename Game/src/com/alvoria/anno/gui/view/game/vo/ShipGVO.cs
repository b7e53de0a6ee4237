/*
 * Holds one ship for the UI: its capability flags, per-task costs and task ids, slot lists and
 * cargo. typeIconPrefab and localizedType turn the flags and type string into an icon and a
 * localized label, and the trade travel helpers derive how long moving an amount takes from
 * capacity and travelTime.
 */
namespace com.alvoria.anno.gui.view.game.vo {
	using com.alvoria.anno.item;
	using com.alvoria.anno.ship;
	
	using mx.collections;

	public class ShipGVO : flash.Object {
		public const int NO_TASK = -1;

		public int id;
		public string name;
		public string type;
		public bool anchored;
		public bool canExplore;
		public bool canColonize;
		public bool canTrade;
		public bool canTransport;

		public ArrayCollection colonizeCosts;
		public ArrayCollection exploreCosts;
		public ArrayCollection tradeCosts;
		public ArrayCollection transportCosts;
		public ArrayCollection treasureHuntCosts;

		public int exploreTaskId;
		public int colonizeTaskId;

		public int tradeTaskId;
		public int transportTaskId;
		public int treasureHuntTaskId;

		public bool myOwnShip;
		public bool canTreasureHunt;
		public double upkeep;
		public int speed;
		public int travelTime;
		public ItemQuality qualityLevel = ItemQuality.E;

		public int numSkillSlots;
		public int numGeneralSlots;
		public int numEpicSlots;
		public ArrayList skillSlots = new ArrayList(null);
		public ArrayList generalSlots = new ArrayList(null);
		public ArrayList epicSlots = new ArrayList(null);
		public double capacity;
		public int loaded;
		public ArrayList cargo = new ArrayList(null);

		public double taskTime;
		public double startTime;
		public int taskId;

		public ShipSize size;
		public int goodCategory;
		
		//the icon reference for Ships.
		
		private static readonly Prefab sColonizerShipIcon = new Prefab("wheel");
		private static readonly Prefab sDiscoveryShipIcon = new Prefab("sextant");
		private static readonly Prefab sTransporterShipIcon = new Prefab("anchor");
		private static readonly Prefab sTraderShipIcon = new Prefab("box");
		private static readonly Prefab sTreasureHunterShipIcon = new Prefab("treasure_box_prefab");

		public ShipGVO() {
		}
		
		public string localizedType {
			get {
				return typeLocaId.asLocalizedItemLabel();
			}
		}

		public string localizedTravelTime {
			get {
				// travelTime is multiplied by 1000 before formatting, since the formatter takes
				// milliseconds.
				return (travelTime * 1000).asIntDurationFromMs(0);
			}
		}

		/// <summary>
		/// Flags are checked in a fixed priority, treasure hunt, colonize, explore, trade,
		/// transport, so a ship with several gets the first matching icon; a ship with none gets
		/// null.
		/// </summary>
		public Prefab typeIconPrefab() {
			if(canTreasureHunt){
				return sTreasureHunterShipIcon;
			}
			if (canColonize) {
				return sColonizerShipIcon;
			} else if(canExplore){
				return sDiscoveryShipIcon;
			} else if(canTrade){
				return sTraderShipIcon;
			}else if(canTransport){
				return sTransporterShipIcon;
			}
			return null;
		}
		
		private string typeLocaId {
			get {
				// Type strings without a case here are returned unchanged and used as the
				// localization id.
				switch (type) {
					case "small":
						return "ShipSmall";
					case "medium":
						return "ShipMedium";
					case "large":
						return "ShipLarge";
					case "fastExplorer":
						return "ShipSmallExploreFast";
					case "smallTransporter":
						return "ShipSmallTransportHigh";
					case "smallTrader":
						return "ShipSmallTradeHigh";
					case "mediumTransporter":
						return "ShipMediumTransportHigh";
					case "largeTransporter":
						return "ShipLargeTransportHigh";
					case "mediumTrader":
						return "ShipMediumTradeHigh";
					case "largeTrader":
						return "ShipLargeTradeHigh";
					case "small_premium":
						return "ShipSmallPremium";
				}
				return type;
			}
		}
		
		
		public virtual int getTradeTravelTime4Amount(double amount) 
		{
			// Counts trips as floor((amount - UNIT_SCALE_FACTOR) / capacity) + 1 and multiplies by
			// travelTime doubled, in milliseconds: with amount - UNIT_SCALE_FACTOR equal to 2.5
			// capacities and travelTime 10, that is 3 × 10 × 2 × 1000 = 60000. The result is
			// converted to int.
			return flash.Object.@int((flash.Math.floor((amount - defines.UNIT_SCALE_FACTOR)/capacity) + 1) * travelTime * 2 * 1000);
		}
		
		public double getNonOverflowingTradeTravelTime4Amount(double amount) 
		{
			// Same formula kept as a double with no int conversion, so large results are not cut
			// to the int range.
			return ((flash.Math.floor((amount - defines.UNIT_SCALE_FACTOR)/capacity) + 1) * travelTime * 2.0 * 1000.0);
		}

		public int numUsedEpicSlots
		{
			get
			{
				return countValidItemGVOs(epicSlots.source);
			}
		}

		public int numUsedGeneralSlots
		{
			get
			{
				return countValidItemGVOs(generalSlots.source);
			}
		}
		
		private int countValidItemGVOs(flash.Array source)
		{
			int result;
			
			result = 0;
			foreach (ItemGVO itemGVO in source)
			{
				// A slot entry with id 0 counts as empty; every other entry counts as used.
				if (itemGVO.id != 0)
				{
					result++;
				}
			}
			
			return result;
		}

		public virtual bool isOwnShip() {
			return myOwnShip;
		}
	}
}
