using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace RalroTix.InAppPurchase {
	/// <summary>
	/// The product group as the purchase server sends it:
	/// &lt;productgroup&gt;&lt;product id="1" storeid="rubies_1" amount="100" valid="true"/&gt;...&lt;/productgroup&gt;
	/// </summary>
	public class ProductGroup : IProductGroup {
		private class ProductInfo : IProductInfo {
			public int uniqueId;
			public string storeId;
			public int inGameAmount;
			public bool valid;

			public int getUniqueId() { return uniqueId; }
			public string getStoreId() { return storeId; }
			public int getInGameAmount() { return inGameAmount; }

			public override string ToString() {
				return string.Format("<ProductInfo {0} {1} amount={2} valid={3}>", uniqueId, storeId, inGameAmount, valid);
			}
		}

		private readonly List<ProductInfo> mProducts = new List<ProductInfo>();

		public IEnumerable<IProductInfo> getValidProducts() {
			foreach (var p in mProducts) {
				if (p.valid)
					yield return p;
			}
		}

		public IProductInfo search(string storeId) {
			foreach (var p in mProducts) {
				if (p.storeId == storeId)
					return p;
			}
			return null;
		}

		/// <summary>
		/// Reads the server's XML; throws on text that is not a product group. A product without a
		/// store id is left out; valid is true unless it says "false".
		/// </summary>
		public static ProductGroup parse(string xml) {
			var doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.LoadXml(xml);
			var root = doc.DocumentElement;
			if (root == null || root.Name != "productgroup")
				throw new FormatException("no productgroup");

			var group = new ProductGroup();
			foreach (XmlNode node in root.ChildNodes) {
				var e = node as XmlElement;
				if (e == null || e.Name != "product")
					continue;
				var storeId = e.GetAttribute("storeid");
				if (string.IsNullOrEmpty(storeId))
					continue;
				group.mProducts.Add(new ProductInfo {
					uniqueId = readInt(e, "id"),
					storeId = storeId,
					inGameAmount = readInt(e, "amount"),
					valid = e.GetAttribute("valid") != "false"
				});
			}
			return group;
		}

		private static int readInt(XmlElement e, string name) {
			int value;
			return int.TryParse(e.GetAttribute(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
		}
	}
}
