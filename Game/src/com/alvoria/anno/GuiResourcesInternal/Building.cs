/*
 * XML-mapped description of one building: string attributes, one optional output element and
 * repeated input elements, which Parse.dispatcherGuiResourcesFinal copies into a BuildingGVO.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;

namespace com.alvoria.anno.GuiResourcesInternal {

	public class Building {
		public override string ToString()
		{
			return string.Format("name={0}, level={1}, type={2}, buildingicon={3}, output={4}, input={5}", name, level, type, buildingicon, output, RalroTix.E.toString(input));
		}
		
		[XmlAttribute]
		public string name = string.Empty;
		
		[XmlAttribute]
		public string level;
		
		[XmlAttribute]
		public string type;
		
		[XmlAttribute]
		public string buildingicon;
		
		[XmlAttribute]
		public string minfields;
		
		[XmlElement("output")]
		public Output output;
		
		/// <summary>
		/// Created up front, so a building without input elements leaves an empty list rather than
		/// null.
		/// </summary>
		[XmlElement("input")]
		public List<Input> input = new List<Input>();
		
	}

}
