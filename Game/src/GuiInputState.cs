using UnityEngine;

public class GuiInputState {
	/// <summary>
	/// The value holds ignored layer bits and starts with bit 2 set. ignoreMask returns its
	/// complement, which is the set of layers a ray hits.
	/// </summary>
	private static LayerMask sIgnoreMask = 4;
	
	// clears the layer's bit in the ignore mask
	public static void activate(LayerMask mask) {
		// The layer value is masked with 31 so that the shift stays within the 32 bits of a layer
		// mask.
		sIgnoreMask = sIgnoreMask & ~(1 << (mask.value & 31));
	}
	
	// sets the layer's bit in the ignore mask
	public static void ignore(LayerMask mask) {
		sIgnoreMask = sIgnoreMask | (1 << (mask.value & 31));		
	}
	
	public static LayerMask ignoreMask() {
		return ~sIgnoreMask;
	}
}
