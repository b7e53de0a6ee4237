/*
 * Keeps each fertility's availability as one bit in fertilityBitmap, with a separate
 * modifiedFertilityBitmap for modified fertilities. The bit position is the FertilityType ordinal.
 * Tag checks map game-object tag bits onto these fertility bits.
 */
using FluorineFx.AMF3;

namespace com.alvoria.anno.island
{
	public class IslandOverviewVO : BaseIslandOverviewVO, IExternalizable
	{
		public IslandOverviewVO()
		{
		}

		/// <summary>
		/// Only the first matching tag bit is checked, so a tag with both the cider and grapes bits
		/// is decided by Apples alone. A tag with none of these bits counts as available.
		/// </summary>
		public bool isTypeAvailable(int tag)
		{
			if((tag & com.alvoria.anno.gameobjects.TagBits.cider.mBit) != 0)
				return isFertilityAvailable(FertilityType.Apples);
			if((tag & com.alvoria.anno.gameobjects.TagBits.beeswax.mBit) != 0)
				return isFertilityAvailable(FertilityType.Beeswax);
			if((tag & com.alvoria.anno.gameobjects.TagBits.grapes.mBit) != 0)
				return isFertilityAvailable(FertilityType.Grapes);
			if((tag & com.alvoria.anno.gameobjects.TagBits.hemp.mBit) != 0)
				return isFertilityAvailable(FertilityType.Hemp);
			if((tag & com.alvoria.anno.gameobjects.TagBits.herb.mBit) != 0)
				return isFertilityAvailable(FertilityType.Herbs);
			if((tag & com.alvoria.anno.gameobjects.TagBits.wheat.mBit) != 0)
				return isFertilityAvailable(FertilityType.Wheat);
			if((tag & com.alvoria.anno.gameobjects.TagBits.forest01.mBit) != 0)
				return isFertilityAvailable(FertilityType.Forest01);
			if((tag & com.alvoria.anno.gameobjects.TagBits.forest02.mBit) != 0)
				return isFertilityAvailable(FertilityType.Forest02);

			return true;
		}

		public virtual bool isFertilityAvailable(FertilityType type)
		{
			// The mask is 1 shifted by the ordinal, so ordinal 3 tests the value 8.
			return (fertilityBitmap & (1 << type.ordinal)) != 0;
		}

		public virtual global::flash.Vector<FertilityType> getAvailableModifiedFertilities()
		{
			global::flash.Vector<FertilityType> result = null;

			result = new global::flash.Vector<FertilityType>();
			// Entries come out in values() order, and the result is empty when no modified bit is
			// set.
			foreach(FertilityType type_ in FertilityType.values())
			{
				if(isModifiedFertilityAvailable(type_))
					result.push(type_);
			}

			return result;
		}

		public virtual bool isModifiedFertilityAvailable(FertilityType type)
		{
			return (modifiedFertilityBitmap & (1 << type.ordinal)) != 0;
		}

		public virtual void setFertilityAvailable(FertilityType type, bool available)
		{
			int bitmap = 0;

			// Clears the bit first and then ORs in the new state. For example, with bitmap 0b1010,
			// ordinal 1 and available false, the result is 0b1000.
			bitmap = fertilityBitmap & ~(1 << type.ordinal);
			fertilityBitmap = bitmap | ((available ? 1 : 0) << type.ordinal);
		}
	}
}
