/*
 * Exposes the base class's entrys collection as a plain list of island generation items.
 */
using System.Collections.Generic;

namespace com.alvoria.anno.island
{
	public class IslandLoottableVO : BaseIslandLoottableVO
	{
		public IslandLoottableVO()
		{
		}

		public List<IslandGenerationItemVO> getItems()
		{
			return entrys.getInternalList();
		}
	}
}
