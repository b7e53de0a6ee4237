/*
 * Parses advisor settings from an XML string with one serializer shared by every call; each
 * Advisors element under the root becomes one list entry.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace com.alvoria.anno.advisor
{
	/// <summary>
	/// The contents of advisor_settings.xml: groups of advisors (AdvisorSettingsInternal).
	/// </summary>
	[XmlRoot("AdvisorSettings")]
	public class AdvisorSettings
	{
		[XmlElement("Advisors")]
		public List<AdvisorSettingsInternal.Advisors> Advisors = new List<AdvisorSettingsInternal.Advisors>();

		private static readonly XmlSerializer SERIALIZER = new XmlSerializer(typeof(AdvisorSettings));

		public static AdvisorSettings readFromXmlString(string _xml)
		{
			using (StringReader reader = new StringReader(_xml))
			{
				// Malformed XML or a different root element makes Deserialize throw an
				// InvalidOperationException; the using block disposes the reader either way.
				return (AdvisorSettings)SERIALIZER.Deserialize(reader);
			}
		}
	}
}
