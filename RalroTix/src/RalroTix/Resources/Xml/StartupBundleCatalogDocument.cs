using System.Collections.Generic;
using System.Xml.Serialization;

namespace RalroTix.Resources.Xml
{
	/// <summary>
	/// The bundles loaded before the game starts, by name:
	/// &lt;startupbundles&gt;&lt;bundle name=".."/&gt;...
	/// Their versions and checksums come from the CatalogDocument.
	/// </summary>
	[XmlRoot("startupbundles")]
	public class StartupBundleCatalogDocument
	{
		[XmlElement("bundle")]
		public List<BundleName> bundles = new List<BundleName>();

		public class BundleName
		{
			[XmlAttribute]
			public string name;
		}
	}
}
