/*
 * Exploration step with three status checks. Each one is true only when status equals one specific
 * ExplorationStatus value.
 */
using System;

namespace com.alvoria.anno.map
{
	public sealed class ExplorationStepVO : BaseExplorationStepVO
	{
		public ExplorationStepVO() : base()
		{
		}
		
		public bool isDiscovered()
		{
			return global::flash.Object.AreEqual(status, ExplorationStatus.DISCOVERED);
		}
		
		public bool isDiscoveryInProgress()
		{
			return global::flash.Object.AreEqual(status, ExplorationStatus.DISCOVERY_IN_PROGRESS);
		}
		
		public bool isToDiscover()
		{
			return global::flash.Object.AreEqual(status, ExplorationStatus.NOT_DISCOVERED);
		}
	}
}
