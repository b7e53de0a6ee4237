namespace RalroTix.InAppPurchase {
	/// <summary>
	/// The plain form of a MappedInAppProduct that a save system keeps while a paid purchase waits
	/// for the purchase server.
	/// </summary>
	public class MappedInAppProductStorage : MappedInAppProduct {
		public int itemId;
		public InAppProduct inAppProduct;

		public MappedInAppProductStorage() {
		}

		public MappedInAppProductStorage(MappedInAppProduct mapped) {
			itemId = mapped.getItemId();
			inAppProduct = mapped.getInAppProduct();
		}

		public InAppProduct getInAppProduct() {
			return inAppProduct;
		}

		public int getItemId() {
			return itemId;
		}
	}
}
