/*
 * Holds one good's row for the market house view: its resource, stored amount, fill ratio,
 * production and consumption statistics, and flags that control whether the row is shown, enabled
 * or selectable. Selection goes through a property that only stores and returns its backing field.
 */
using com.alvoria.anno.gui.view.game.vo;
using flash;
namespace com.alvoria.anno.gui.model.vo
{
    /// MarketHouseItemGVO [FLEX/AIR]
    /// <summary>
    /// @version 1.0
    /// </summary>
    public partial class MarketHouseItemGVO : global::flash.Object
    {
        
        public int trend = 1;
        
        public bool enabled = true;
        
        public bool selectable = true;
        
        public double consumptionStatistic;

        public double productionStatistic;

        public double statisticDuration;
        
        /// <summary>
        /// Starts at -1 rather than 0 until other code assigns a value.
        /// </summary>
        public int runOutTime = -1;

        public int id;
        
        public string resource;
        
        public double amount;
        
        public double filledRatio;
        
        public bool visible;
        
        public double totalStatistic;
        
        public bool showStatDetails;
        
        public double applied;
        
        public double total;
        
        private bool _selected;
        
        public int category;

        public bool selected
        {
            get
            {
                return _selected;
            }
            set
            {
                _selected = value;
            }
        }
    }
}
