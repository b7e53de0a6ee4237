using System.Collections.Generic;
using System.Xml.Serialization;

namespace RalroTix.Resources.Xml
{
	/// <summary>
	/// The catalog of asset bundles on the asset server:
	/// &lt;catalog&gt;&lt;bundle name=".." version=".." crc=".."&gt;&lt;asset name=".." asset=".."/&gt;...
	/// Each asset entry maps a lookup name to the asset inside the bundle.
	/// </summary>
	[XmlRoot("catalog")]
	public class CatalogDocument
	{
		[XmlElement("bundle")]
		public List<BundleEntry> bundles = new List<BundleEntry>();

		public class BundleEntry
		{
			[XmlAttribute]
			public string name;
			[XmlAttribute]
			public int version;
			[XmlAttribute]
			public uint crc;
			[XmlElement("asset")]
			public AssetDefinition[] assets = new AssetDefinition[0];
		}
	}
}
