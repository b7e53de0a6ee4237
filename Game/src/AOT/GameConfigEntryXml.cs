/*
 * XML name/value pair whose two fields are read from attributes.
 */
using System.Xml.Serialization;

namespace AOT
{
	public class GameConfigEntryXml
	{
		
		[XmlAttribute]
		public string name;
		[XmlAttribute]
		public string value;
	}
}
