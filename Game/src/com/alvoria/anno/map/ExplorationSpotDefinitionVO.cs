/*
 * Exploration spot definition that can count its steps that are still open.
 */
using System;



namespace com.alvoria.anno.map
{
	public sealed class ExplorationSpotDefinitionVO : BaseExplorationSpotDefinitionVO
	{
		public ExplorationSpotDefinitionVO() : base()
		{
		}
		
		/// <summary>
		/// Only steps that are not discovered or still in discovery are counted, e.g. three steps
		/// with one discovered return 2; no steps return 0.
		/// </summary>
		public int getRealStepsCount()
		{
			int count = 0;
			ExplorationStepDefinitionVO step = null;
			
			count = 0;
			foreach (ExplorationStepDefinitionVO enumerator_step in this.steps)
			{
				step = enumerator_step;
				if (global::flash.Object.AreEqual(step.status, ExplorationStatus.NOT_DISCOVERED) == true || global::flash.Object.AreEqual(step.status, ExplorationStatus.DISCOVERY_IN_PROGRESS) == true)
				{
					count++;
				}
			}
			
			return count;
		}
	}
}
