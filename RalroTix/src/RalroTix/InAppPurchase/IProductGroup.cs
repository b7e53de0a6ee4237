using System.Collections.Generic;

namespace RalroTix.InAppPurchase {
	/// <summary>
	/// The products that the purchase server sells for this game and store.
	/// </summary>
	public interface IProductGroup {
		IEnumerable<IProductInfo> getValidProducts();

		/// <summary>
		/// The product with this store id, or null.
		/// </summary>
		IProductInfo search(string storeId);
	}
}
