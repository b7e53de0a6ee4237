/*
 * Keeps which fertilities an island offers as bits in fertilityBitmap, where each FertilityType's
 * ordinal selects one bit. The setter writes a single bit, and the getters test that bit either
 * for one type or across every type.
 */
using System;
using System.Collections.Generic;

namespace com.alvoria.anno.island
{
	public class PendingIslandVO : BasePendingIslandVO
	{
		public virtual flash.Vector<FertilityType> getAvailableFertilities()
		{
			flash.Vector<FertilityType> result = null;
			FertilityType type = null;
			result = new flash.Vector<FertilityType>();
			// The loop walks FertilityType.values() in order, so the result keeps that order. For
			// example, bitmap 5 yields ordinals 0 and 2.
			List<FertilityType>.Enumerator typeEnumerator = flash.Object.GetForEachEnumerator<FertilityType>(FertilityType.values());
			while (true)
			{
				if (flash.Object.GetValueFromEnumerator(ref typeEnumerator, ref type))
				{
					if (this.isFertilityAvailable(type))
					{
						result.push(type);
					}
				}
				else
				{
					break;
				}
			}
			return result;
		}

		public virtual bool isFertilityAvailable(FertilityType type)
		{
			return ((this.fertilityBitmap & (1 << type.ordinal)) != 0);
		}

		public virtual void setFertilityAvailable(FertilityType type, bool available)
		{
			int clearedBitmap = 0;
			// The bit is cleared first, so passing false removes the type, and setting the same
			// value twice changes nothing.
			clearedBitmap = (this.fertilityBitmap & ~(1 << type.ordinal));
			this.fertilityBitmap = clearedBitmap | ((available ? 1 : 0) << type.ordinal);
		}
	}
}
