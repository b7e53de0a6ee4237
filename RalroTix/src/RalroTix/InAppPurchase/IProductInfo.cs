namespace RalroTix.InAppPurchase {
	/// <summary>
	/// One product of the purchase server's product group.
	/// </summary>
	public interface IProductInfo {
		/// <summary>
		/// The game's id of the product.
		/// </summary>
		int getUniqueId();

		/// <summary>
		/// The product's id in the store.
		/// </summary>
		string getStoreId();

		/// <summary>
		/// The hard currency that buying it grants.
		/// </summary>
		int getInGameAmount();
	}
}
