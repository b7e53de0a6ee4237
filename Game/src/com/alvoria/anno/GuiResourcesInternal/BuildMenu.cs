using System.Xml.Serialization;
using System.Collections.Generic;

namespace com.alvoria.anno.GuiResourcesInternal {

	/// <summary>
	/// The pages of the build menu, in document order.
	/// </summary>
	public class BuildMenu {
		[XmlElement("page")]
		public List<BuildMenuPage> page = new List<BuildMenuPage>();
	}

	/// <summary>
	/// One build menu page: the production chains shown on it.
	/// </summary>
	public class BuildMenuPage {
		[XmlElement("productionchain")]
		public List<ProductionChain> productionchain = new List<ProductionChain>();
	}

	/// <summary>
	/// A production chain, named by the attribute; empty when absent.
	/// </summary>
	public class ProductionChain {
		[XmlAttribute]
		public string name = string.Empty;

		public string toString()
		{
			return name;
		}

		public override string ToString()
		{
			return name;
		}
	}

	/// <summary>
	/// The buildings of the gui resources XML.
	/// </summary>
	public class Buildings {
		[XmlElement("building")]
		public List<Building> building = new List<Building>();
	}
}
