/*
 * Describes one population need for display, with its quota figures, sort position, request amount
 * and two collections of request entries.
 */
using com.alvoria.anno.nlib;
using flash;
using mx.collections;
using RalroTix;
namespace com.alvoria.anno.gui.model.vo
{
    /// NeedGVO [FLEX/AIR]
    /// <summary>
    /// @version 1.0
    /// </summary>
    public partial class NeedGVO : global::flash.Object
    {
        public string name;
        
        public double minQuota;
        
        public double satisfiedQuota;
        
        public int sortIndex;
        
        public double quota;
        
        public int requestAmount;
        
        public ArrayCollection requestGVOs = new ArrayCollection();
        
        public ArrayCollection mandatoryRequestGVOs = new ArrayCollection();
        
        public override string toString()
        {
            // Prints name, sort index, quota, request amount and the request list; minQuota,
            // satisfiedQuota and the mandatory requests are left out.
            return string.Format(
                "(NeedGVO {0} S:{1} Q:{2} R:{3} {4})",
                name, sortIndex.toString(), quota, requestAmount.toString(), requestGVOs.getInternalList().toString());
        }
    }
}
