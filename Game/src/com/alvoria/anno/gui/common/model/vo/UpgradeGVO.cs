/*
 * Carries the upgrade state for a building: two cost collections, standard and paid, plus flags
 * for whether the maximum civ level is reached and whether an upgrade can happen. The constructor
 * fills all four values, and each one stays readable and writable afterwards.
 */
using mx.collections;

namespace com.alvoria.anno.gui.common.model.vo 
{
    public class UpgradeGVO
    {
        private ArrayCollection _standardUpgradeCosts;
        
        private ArrayCollection _payUpgradeCosts;
        
        private bool _hasMaximumCivLevel;
        
        private bool _canUpgrade;
        
        public UpgradeGVO(ArrayCollection standardUpgradeCosts, ArrayCollection payUpgradeCosts, bool hasMaximumCivLevel, bool canUpgrade) 
        {
            _standardUpgradeCosts = standardUpgradeCosts;
            _payUpgradeCosts = payUpgradeCosts;
            _hasMaximumCivLevel = hasMaximumCivLevel;
            _canUpgrade = canUpgrade;
        }
        
        /// <summary>
        /// Reads and writes the same field that the constructor fills from its standardUpgradeCosts
        /// parameter, but the property is named standarsUpgradeCosts.
        /// </summary>
        public ArrayCollection standarsUpgradeCosts 
        {
            get { return _standardUpgradeCosts; }
            set { _standardUpgradeCosts = value; }
        }
        
        public ArrayCollection payUpgradeCosts 
        {
            get { return _payUpgradeCosts; }
            set { _payUpgradeCosts = value; }
        }
        
        public bool canUpgrade 
        {
            get { return _canUpgrade; }
            set { _canUpgrade = value; }
        }
        
        public bool hasMaximumCivLevel 
        {
            get { return _hasMaximumCivLevel; }
            set { _hasMaximumCivLevel = value; }
        }
    }
}
