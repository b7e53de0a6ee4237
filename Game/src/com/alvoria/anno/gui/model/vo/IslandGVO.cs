/*
 * Holds the GUI-side view of one island slot. Its numeric type drives the derived slot state,
 * island state, fog visibility and main-island test. The remaining public fields carry population,
 * income, timers, fertility lists and resource lists that other code fills in. The type constants
 * apply only to the GUI and become screen states only through slotState, so islandState and
 * isInFog both follow from the same type value.
 */
using com.alvoria.anno.population;
using com.alvoria.anno.gui.view.game.vo;
using flash;
using mx.collections;
namespace com.alvoria.anno.gui.model.vo
{
    /// IslandGVO [FLEX/AIR]
    /// <summary>
    /// @version 1.0
    /// </summary>
    public partial class IslandGVO : global::flash.Object
    {
        /// <summary>
        /// isMainIsland compares against this id, so only the island with id 1 counts as the main
        /// island.
        /// </summary>
        public const int MAIN_ISLAND_ID = 1;
        
        // own type for GUI is not equal to TYPE in Platform
        public const int TYPE_NONE = 0;
        
        public const int TYPE_ISLAND = 1;
        
        public const int TYPE_FREE_SLOT = 2;
        
        public const int TYPE_UNLOCKABLE_SLOT = 3;
        
        public const int TYPE_BUYABLE_SLOT = 4;
        
        /// <summary>
        /// TYPE_PENDING has no case in slotState, so a pending slot reads as LOCKED and is
        /// therefore in fog.
        /// </summary>
        public const int TYPE_PENDING = 5;
        
        /*
        * variables
        */
        
        public bool selected;
        
        public bool currentViewed;
        
        public bool firstSendItem;
        
        public bool firstBuyItem;
        
        public bool firstUnlockItem;
        
        public bool colonizingInProgress;
        
        public bool hasDock;
        
        public int id;
        
        public int position;
        
        public string name;
        
        public int size;
        
        public int type;
        
        public ArrayList populationList = new ArrayList();
        
        public int population;
        
        public double income;
        
        public int buildings;
        
        public int timeToAccept;
        
        public int timeRemaining;
        
        public int instantBuyCost;
        
        public bool monumentInConstructionPresence;
        
        public double timeLastUpdated;
        
        public ArrayList fertilitiesList = new ArrayList();
        
        public ArrayList modifiedFertilitiesList = new ArrayList();
        
        public ArrayList resourcesList = new ArrayList();
        
        public double explorationTick;

        public IntermediateDefinitionVO unlock;
        
        public ShipGVO colonizingShip;
        
        public int listNr;
        
        /*
        * public methods
        */
        
        public IslandGVO(int _id, string _name)
        {
            // Only id and name are set here. Type stays 0 (TYPE_NONE) until it is assigned, so a
            // new instance reports LOCKED, EXPLORED and in fog.
            this.id = _id;
            this.name = _name;
        }
        
        public IslandScreenDefines.SlotState slotState
        {
            get
            {
                //this is the mapping to 'my' constants
                if (type == TYPE_ISLAND)
                    return IslandScreenDefines.SlotState.COLONIZED;
                if (type == TYPE_FREE_SLOT)
                    return IslandScreenDefines.SlotState.UNLOCKED;
                if (type == TYPE_BUYABLE_SLOT)
                    return IslandScreenDefines.SlotState.BUYABLE;
                if (type == TYPE_UNLOCKABLE_SLOT)
                    return IslandScreenDefines.SlotState.UNLOCKABLE;
                // TYPE_NONE, TYPE_PENDING and any unknown value all fall through to here.
                return IslandScreenDefines.SlotState.LOCKED;
            }
        }
        
        public IslandScreenDefines.IslandState islandState
        {
            get
            {
                // Every type other than TYPE_ISLAND, including all the slot types, is reported as
                // EXPLORED.
                if (type == TYPE_ISLAND)
                    return IslandScreenDefines.IslandState.COLONIZED;
                else
                    return IslandScreenDefines.IslandState.EXPLORED;
            }
        }
        
        public bool isInFog
        {
            get
            {
                // Only COLONIZED and UNLOCKED slots are out of fog. For example, type 2 gives
                // UNLOCKED and false, while type 4 gives BUYABLE and true.
                return (slotState == IslandScreenDefines.SlotState.BUYABLE) ||
                    (slotState == IslandScreenDefines.SlotState.LOCKED) ||
                    (slotState == IslandScreenDefines.SlotState.UNLOCKABLE);
            }
        }
        
        //indicates if this island is the main island of session player
        public bool isMainIsland
        {
            get
            {
                return (MAIN_ISLAND_ID == id);
            }
        }
    }
}
