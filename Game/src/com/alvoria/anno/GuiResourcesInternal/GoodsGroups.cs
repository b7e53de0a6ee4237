using System.Xml.Serialization;
using System.Collections.Generic;

namespace com.alvoria.anno.GuiResourcesInternal {

	/// <summary>
	/// The goods categories of the gui resources XML.
	/// </summary>
	public class GoodsGroups {
		[XmlElement("GoodsGroup")]
		public List<GoodsGroup> GoodsGroup = new List<GoodsGroup>();
	}

	/// <summary>
	/// One goods category: the tab it is shown on, its name and its goods.
	/// </summary>
	public class GoodsGroup {
		[XmlAttribute]
		public string tabId = "0";

		[XmlAttribute]
		public string name = string.Empty;

		[XmlElement("GoodItem")]
		public List<GoodItem> GoodItem = new List<GoodItem>();
	}

	/// <summary>
	/// A good, named by its name id.
	/// </summary>
	public class GoodItem {
		[XmlAttribute]
		public string nameId = "0";
	}

	/// <summary>
	/// The goods shown in the resource bar.
	/// </summary>
	public class ResourceBar {
		[XmlElement("GoodItem")]
		public List<GoodItem> GoodItem = new List<GoodItem>();
	}
}
