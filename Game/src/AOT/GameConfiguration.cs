/*
 * Lazily created singleton exposing the event list of a deserialized GameConfigurationXml.
 * initialize shares that list reference rather than copying it, and a null config leaves events
 * null.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace AOT
{
	public class GameConfiguration
	{
		public	List<EventConfigEntry>		events = null;

		private static GameConfiguration sInstance;

		public static GameConfiguration get()
		{
			if(sInstance == null)
			{
				sInstance = new GameConfiguration();
			}
			return sInstance;
		}

		public void initialize(GameConfigurationXml xmlConfig)
		{
			events = null;
			if(xmlConfig != null)
			{
				events = xmlConfig.events;
			}
		}
	}
}
