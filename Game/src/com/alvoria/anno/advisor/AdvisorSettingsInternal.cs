/*
 * Mirrors advisor_settings.xml as classes that XmlSerializer fills: Advisors holds Advisor
 * entries, each with raw string attributes and lists of MarkPosition and Action children.
 * Element.hasOwnProperty lets callers ask by attribute name whether an attribute was present in
 * the file.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;

namespace com.alvoria.anno.advisor
{
	/// <summary>
	/// The elements of advisor_settings.xml. Attributes that are not in the file stay null, so
	/// hasOwnProperty("@name") tells whether the attribute was given.
	/// </summary>
	public static class AdvisorSettingsInternal
	{
		public abstract class Element
		{
			/// <summary>
			/// True when the attribute ("@name") was in the file.
			/// </summary>
			public bool hasOwnProperty(string _attribute)
			{
				// Strips all leading @ signs and looks up a public field by exact, case-sensitive
				// name, so "@text" reads text on an Advisor. An unknown name gives false.
				FieldInfo field = GetType().GetField(_attribute.TrimStart('@'));
				// The list fields start as empty lists, so asking for MarkPosition or Action
				// returns true even when the file has none of them.
				return field != null && field.GetValue(this) != null;
			}
		}

		public class Advisors : Element
		{
			[XmlElement("Advisor")]
			public List<Advisor> Advisor = new List<Advisor>();
		}

		public class Advisor : Element
		{
			[XmlAttribute] public string id;
			[XmlAttribute] public string groupID;
			[XmlAttribute] public string canBeMinimized;
			[XmlAttribute] public string hasOkButton;
			[XmlAttribute] public string hasGotoButton;
			[XmlAttribute] public string hasCloseButton;
			[XmlAttribute] public string questGiver;
			[XmlAttribute] public string imageFrontLeft;
			[XmlAttribute] public string imageFrontRight;
			[XmlAttribute] public string imageMiddleLeft;
			[XmlAttribute] public string imageMiddleRight;
			[XmlAttribute] public string imageEndLeft;
			[XmlAttribute] public string imageEndRight;
			[XmlAttribute] public string advisorWindowPosition;
			[XmlAttribute] public string text;
			[XmlAttribute] public string secondText;

			[XmlElement("MarkPosition")]
			public List<MarkPosition> MarkPosition = new List<MarkPosition>();

			[XmlElement("Action")]
			public List<Action> Action = new List<Action>();
		}

		public class MarkPosition : Element
		{
			[XmlAttribute] public string positionGrid;
			[XmlAttribute] public string positionGuiElement;
			[XmlAttribute] public string positionScreen;
			[XmlAttribute] public string restrictGhostBuilding;
			[XmlAttribute] public string restrictGhostStreet;
			[XmlAttribute] public string restrictPlacingBuilding;
			[XmlAttribute] public string restrictPlacingStreet;
			[XmlAttribute] public string restrictPlacingGrid;
			[XmlAttribute] public string allowedClickPositions;
			[XmlAttribute] public string align;
			[XmlAttribute] public string offset;
			[XmlAttribute] public string visual;
			[XmlAttribute] public string ignoreGoto;
		}

		public class Action : Element
		{
			[XmlAttribute] public string action;
			[XmlAttribute] public string conditionBlocked;
			[XmlAttribute] public string startAdvisor;
			[XmlAttribute] public string stopHighlighting;
			[XmlAttribute] public string resetCursorMode;
			[XmlAttribute] public string deactivateMapElements;
			[XmlAttribute] public string allowToClickOnUIElement;
		}
	}
}
