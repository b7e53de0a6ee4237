/*
 * Reads the slot's fertility bitmap, where bit n set means the fertility with ordinal n is
 * available. It lists those fertilities in the order values() returns them.
 */
using AOT;
using com.alvoria.anno.island;
using flash;

namespace com.alvoria.anno.adventure {
	public class AdventureSlotVO : BaseAdventureSlotVO {
	    public virtual Vector<FertilityType> getAvailableFertilities() {
			Vector<FertilityType> fertilities = null;
			fertilities = new Vector<FertilityType>();
			foreach (FertilityType fertility in FertilityType.values())
			{
				if (isFertilityAvailable(fertility))
				{
					fertilities.push(fertility);
				}
			}
			return fertilities;
		}

		public virtual bool isFertilityAvailable(FertilityType type) {
			// Ordinal 3 tests mask 8, so a bitmap of 10 (binary 1010) makes ordinals 1 and 3
			// available.
			return (fertilityBitmap & (1 << type.ordinal)) != 0;
		}
	}
}
