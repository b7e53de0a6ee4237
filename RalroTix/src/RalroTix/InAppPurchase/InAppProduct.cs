using System.Globalization;

namespace RalroTix.InAppPurchase {
	/// <summary>
	/// A product as the store offers it: its store id, texts and price.
	/// </summary>
	public class InAppProduct {
		public string id;
		public string title;
		public string description;
		public string formattedPrice;
		public string currencyCode;
		/// <summary>
		/// The price in millionths of the currency unit, as stores give it.
		/// </summary>
		public long priceAmountMicros;

		public double getPrice() {
			return priceAmountMicros / 1000000.0;
		}

		public override string ToString() {
			return string.Format("<InAppProduct {0} '{1}' {2} {3}>", id, title,
			                     getPrice().ToString(CultureInfo.InvariantCulture), currencyCode);
		}
	}
}
