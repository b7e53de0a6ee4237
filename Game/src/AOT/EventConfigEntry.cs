/*
 * Holds one timed event read by XmlSerializer from an eventConfig element: a start date string, a
 * length in days, a day count for the end message, and optional announcement, running and end
 * texts. The start string is parsed with DateTime.TryParse under the current culture only on the
 * first call to getStartDate or hasStartDate. Both methods share the cached result, so later
 * changes to StartDateUTC are not seen.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

namespace AOT
{
	[XmlType("eventConfig")]
	public class EventConfigEntry
	{


		public		string					StartDateUTC;
		public		int						DurationDays;
		public		int						DaysForEndMessage;


		[XmlIgnore]
		private		DateTime				mStartDate;
		[XmlIgnore]
		private		bool					mIsConverted						= false;
		[XmlIgnore]
		private		bool					mHasStartDate						= false;

		[XmlElement]
		public		EventData				announcement						= null;
		[XmlElement]
		public		EventData				running								= null;
		[XmlElement]
		public		EventData				end									= null;

		public		DateTime				getStartDate()
		{
			if(!mIsConverted)
			{
				mIsConverted		= true;
				mHasStartDate		= getEventEndDateUtc(StartDateUTC, out mStartDate);
			}

			return mStartDate;
		}

		public		DateTime				getEndDate()
		{
			DateTime endDate = getStartDate();

			// DurationDays 7 gives the instant seven days after the parsed start. When parsing
			// failed, the base is DateTime.MinValue, so hasStartDate tells whether the result is
			// meaningful.
			endDate = endDate.AddDays(DurationDays);

			return endDate;
		}

		public		bool					hasStartDate()
		{
			if(!mIsConverted)
			{
				mIsConverted		= true;
				mHasStartDate		= getEventEndDateUtc(StartDateUTC, out mStartDate);
			}
			
			return mHasStartDate;
		}

		private		bool					getEventEndDateUtc(string dateUtc, out DateTime endDateUtc)
		{
			return DateTime.TryParse(dateUtc, out endDateUtc);
		}

		static	bool					hasTexts(EventData eventData, string language)
		{
			bool hasText = false;
			         
			if(eventData != null)
			{
				// Both the text and the title for the language must be non-empty. A missing phase,
				// a missing language entry or an empty string gives false.
				hasText 		= !string.IsNullOrEmpty(eventData.getTextForLanguage(language))
					&& !string.IsNullOrEmpty(eventData.getTitleForLanguage(language));			
			}

			return hasText;
		}

		public		bool					hasAnouncementTexts(string language)
		{
			return hasTexts(announcement, language);
		}

		public		bool					hasRunningTexts(string language)
		{
			return hasTexts(running, language);
		}

		public		bool					hasEndTexts(string language)
		{
			return hasTexts(end, language);
		}
	}
}
