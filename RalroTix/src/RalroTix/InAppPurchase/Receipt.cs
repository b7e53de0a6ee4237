namespace RalroTix.InAppPurchase {
	/// <summary>
	/// Proof of a purchase that the purchase server checks: the store's purchase data.
	/// </summary>
	public class Receipt {
		public readonly string receipt;

		public Receipt(string receipt) {
			this.receipt = receipt;
		}

		public override string ToString() {
			return string.Format("<Receipt {0}>", receipt);
		}
	}

	/// <summary>
	/// A Google store receipt: the purchase data and the store's signature of it.
	/// </summary>
	public class GoogleReceipt : Receipt {
		public readonly string signature;

		public GoogleReceipt(string receipt, string signature) : base(receipt) {
			this.signature = signature;
		}
	}
}
