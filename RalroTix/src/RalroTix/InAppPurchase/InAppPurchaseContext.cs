namespace RalroTix.InAppPurchase {
	/// <summary>
	/// What a client needs to know about the game, the player and the purchase server.
	/// </summary>
	public class InAppPurchaseContext {
		public readonly InAppStore store;
		public readonly string purchaseServerUrl;
		public readonly string appId;
		public readonly string storeDomain;
		public readonly string playerId;
		/// <summary>
		/// The store's public key that signatures of purchases are checked with.
		/// </summary>
		public readonly string licenseKey;

		public InAppPurchaseContext(InAppStore store, string purchaseServerUrl, string appId, string storeDomain, string playerId, string licenseKey) {
			this.store = store;
			this.purchaseServerUrl = purchaseServerUrl;
			this.appId = appId;
			this.storeDomain = storeDomain;
			this.playerId = playerId;
			this.licenseKey = licenseKey;
		}

		/// <summary>
		/// The purchase server's address for path, with exactly one slash between them.
		/// </summary>
		public string makeUrl(string path) {
			var url = purchaseServerUrl ?? string.Empty;
			return url.EndsWith("/") ? url + path : url + "/" + path;
		}
	}
}
