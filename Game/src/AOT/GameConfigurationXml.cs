/*
 * Deserialization root for a gameconfiguration document holding eventConfig entries.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace AOT
{
	[XmlRoot("gameconfiguration")]
	public class GameConfigurationXml
	{
		public			List<EventConfigEntry>		events = null;
	}
}
