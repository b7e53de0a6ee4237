/*
 * Looks up the action's definition in GameSettingsVO by actionDefinitionId on first use and caches
 * it in mActionDefinition for later calls.
 */
using System;

namespace com.alvoria.anno.item
{
	public class ActionVO : BaseActionVO
	{
		private ActionDefinitionVO mActionDefinition;

		public virtual ActionDefinitionVO getActionDefinition()
		{
			if (flash.Object.AreEqual(mActionDefinition, null))
			{
				mActionDefinition = com.alvoria.anno.gameobjects.GameSettingsVO.getActionDefinition(this.actionDefinitionId);
			}
			return mActionDefinition;
		}
	}
}
