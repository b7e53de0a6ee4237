namespace com.alvoria.anno.island {
	using flash;

	public class IslandDataVO : BaseIslandDataVO {

		/// <summary>
		/// Bit n of fertilityBitmap stands for the fertility with ordinal n.
		/// </summary>
		public bool isFertilityAvailable(FertilityType type) {
			return (fertilityBitmap & (1 << type.ordinal)) != 0;
		}

		/// <summary>
		/// The natural fertilities, in the order of FertilityType.values().
		/// </summary>
		public Vector<FertilityType> getAvailableFertilities() {
			return fertilitiesIn(fertilityBitmap);
		}

		/// <summary>
		/// The fertilities added by modifiers, in the order of FertilityType.values().
		/// </summary>
		public Vector<FertilityType> getAvailableModifiedFertilities() {
			return fertilitiesIn(modifiedFertilityBitmap);
		}

		private static Vector<FertilityType> fertilitiesIn(int bitmap) {
			Vector<FertilityType> result = new Vector<FertilityType>();
			foreach (FertilityType type in FertilityType.values()) {
				if ((bitmap & (1 << type.ordinal)) != 0) {
					result.push(type);
				}
			}
			return result;
		}
	}
}
