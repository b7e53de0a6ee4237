namespace RalroTix.InAppPurchase {
	/// <summary>
	/// Where a purchase stands. PAID waits for the purchase server; VERIFIED is the only one that
	/// grants the item.
	/// </summary>
	public enum InAppPurchaseStatus {
		CREATED,
		STARTED,
		CANCELLED,
		FAILED,
		PAID,
		VERIFIED,
		REJECTED,
		SERVER_UNREACHABLE
	}
}
