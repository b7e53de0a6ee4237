namespace RalroTix.InAppPurchase {
	/// <summary>
	/// The store a purchase server is asked about; sent to it as the store's name.
	/// </summary>
	public enum InAppStore {
		APPLE,
		GOOGLE
	}
}
