/*
 * Holds the localized content of one event phase: title and text lists of per-language entries
 * plus an image URL. A lookup returns the text of the entry whose language equals the key exactly
 * (ordinal, case-sensitive), or null when the list is null, empty or has no match.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace AOT
{
	public class EventData
	{
		public			List<EventText>				title				= null;	
		public			List<EventText>				text				= null;	
		public			string						imageURL			= null;

		static	string	getForLanguage(List<EventText> eventTexts, string language)
		{
			string eventTextForLanguage = null;

			if(eventTexts != null && eventTexts.Count > 0)
			{
				// The loop stops at the first non-null text, so the earliest duplicate wins. A
				// matching entry whose text is null does not stop it, and a later entry can still
				// match.
				for (int i=0; i<eventTexts.Count && eventTextForLanguage == null; i++) 
				{
					if(eventTexts[i] != null && eventTexts[i].language == language)
					{
						eventTextForLanguage = eventTexts[i].text;
					}
				}
			}

			return eventTextForLanguage;
		}

		public	string	getTextForLanguage(string language)
		{
			return getForLanguage(text, language);
		}

		public	string	getTitleForLanguage(string language)
		{
			return getForLanguage(title, language);
		}
	}

	public class EventText
	{
		[XmlAttribute]
		public			string						language;
		public			string						text;
	}
}
