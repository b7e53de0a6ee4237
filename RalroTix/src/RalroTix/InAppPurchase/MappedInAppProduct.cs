namespace RalroTix.InAppPurchase {
	/// <summary>
	/// A store product together with the game's item that buying it grants.
	/// </summary>
	public interface MappedInAppProduct {
		InAppProduct getInAppProduct();

		int getItemId();
	}
}
