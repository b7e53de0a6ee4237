/*
 * XML-mapped output resource; both toString and ToString return the resource attribute, which is
 * empty when the attribute is absent.
 */
using System.Xml.Serialization;

namespace com.alvoria.anno.GuiResourcesInternal {
	
	public class Output {

		[XmlAttribute]
		public string resource = string.Empty;

		public string toString()
		{
			return resource;
		}

		public override string ToString()
		{
			return resource;
		}

	}
}
