using System.IO;
using System.Xml.Serialization;
using com.alvoria.anno.GuiResourcesInternal;

namespace com.alvoria.anno
{
	/// <summary>
	/// The contents of gui_resources.xml: how goods are grouped in the warehouse and the resource
	/// bar, the pages of the build menu and the buildings shown in it.
	/// </summary>
	[XmlRoot("GuiResources")]
	public class GuiResources
	{
		[XmlAttribute]
		public string unitScaleFactor = "1";

		public WareHouseGoods WareHouseGoods = new WareHouseGoods();
		public GoodsGroups GoodsGroups = new GoodsGroups();
		public ResourceBar ResourceBar = new ResourceBar();
		public BuildMenu buildmenu = new BuildMenu();
		public Buildings buildings = new Buildings();

		private static readonly XmlSerializer SERIALIZER = new XmlSerializer(typeof(GuiResources));

		public static GuiResources readFromXmlString(string _xml)
		{
			using (StringReader reader = new StringReader(_xml))
			{
				return (GuiResources)SERIALIZER.Deserialize(reader);
			}
		}

		public static GuiResources readFromXmlStream(Stream _stream)
		{
			return (GuiResources)SERIALIZER.Deserialize(_stream);
		}
	}
}
