using System.Xml.Serialization;
using System.Collections.Generic;

namespace com.alvoria.anno.GuiResourcesInternal {

	/// <summary>
	/// The warehouse pages of the gui resources XML, in document order.
	/// </summary>
	public class WareHouseGoods {
		[XmlElement("Page")]
		public List<WareHousePage> Page = new List<WareHousePage>();
	}

	/// <summary>
	/// One warehouse page: the production chains whose goods it shows.
	/// </summary>
	public class WareHousePage {
		[XmlElement("Chain")]
		public List<Chain> Chain = new List<Chain>();
	}

	public class Chain {
		[XmlAttribute]
		public string name = string.Empty;
	}
}
