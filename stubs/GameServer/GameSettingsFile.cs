// Stand-in for the game server: the game settings file (static/gfx/game_settings.xml), written
// from the definitions the world holds in the order GameSettingsVO.readExternal reads them.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using com.alvoria.anno;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

public partial class GameServer
{
	public const string GAME_SETTINGS_PATH = "static/gfx/game_settings.xml";

	/// <summary>How the entries of a section are written.</summary>
	private enum Entries
	{
		/// <summary>A count, then each entry's own fields.</summary>
		OWN_FIELDS,
		/// <summary>A count, then each entry with its class id (SerializationUtils.writeDynamicObject).</summary>
		WITH_CLASS,
		/// <summary>A count, then key (int) and value (text) of each entry.</summary>
		NAMES,
		/// <summary>A count, then key and value (ints) of each entry.</summary>
		NUMBERS,
		/// <summary>A 1 before each entry's own fields, a 0 at the end.</summary>
		FLAGGED,
	}

	/// <summary>The numbers after the SettingsVO, in the order they are read.</summary>
	private static readonly string[] SETTING_NUMBERS =
	{
		"shipTimeLeaveIsland", "shipTimeEnterIsland", "shipTimeLoadingBaseTime", "shipTimeLoadingPerTonInMillesecs",
		"advisorNegativeBalanceCoinsLowerThan", "advisorLowEffectivity", "advisorNegativeBalanceBalanceLowerThan",
		"consumptionIntervall", "goodsMultiplier", "goodsAmounts", "genericCurrenciesAmount", "monumentMonetizationTimeSkipped",
	};

	private static readonly (string name, Entries entries)[] SECTIONS =
	{
		("goodCategories", Entries.OWN_FIELDS), ("goods", Entries.OWN_FIELDS), ("genericCurrencies", Entries.OWN_FIELDS),
		("islandGenerationConfigs", Entries.OWN_FIELDS), ("civLevels", Entries.NAMES), ("needs", Entries.NAMES),
		("avatarLayers", Entries.NAMES), ("populations", Entries.OWN_FIELDS), ("blockings", Entries.WITH_CLASS),
		("buildings", Entries.OWN_FIELDS), ("explorationSpots", Entries.OWN_FIELDS), ("monuments", Entries.WITH_CLASS),
		("techTrees", Entries.OWN_FIELDS), ("transporters", Entries.WITH_CLASS), ("items", Entries.WITH_CLASS),
		("productions", Entries.WITH_CLASS), ("areaCategories", Entries.WITH_CLASS), ("areas", Entries.WITH_CLASS),
		("avatarCategories", Entries.WITH_CLASS), ("streets", Entries.WITH_CLASS), ("actions", Entries.WITH_CLASS),
		("infoLayers", Entries.WITH_CLASS), ("islandSlots", Entries.WITH_CLASS), ("intermediates", Entries.WITH_CLASS),
		("ships", Entries.WITH_CLASS), ("shipEffects", Entries.WITH_CLASS), ("productionConfigurations", Entries.WITH_CLASS),
		("npcs", Entries.WITH_CLASS), ("landscapes", Entries.WITH_CLASS), ("notificationCategories", Entries.WITH_CLASS),
		("notifications", Entries.WITH_CLASS), ("tasks", Entries.WITH_CLASS), ("taskCategories", Entries.NUMBERS),
		("xpForLevel", Entries.NUMBERS), ("achievementCategories", Entries.FLAGGED), ("achievements", Entries.WITH_CLASS),
		("loottables", Entries.FLAGGED), ("scorings", Entries.FLAGGED),
	};

	private byte[] gameSettings()
	{
		lock (mWorld.sync)
		{
			return gameSettings(mWorld.settings);
		}
	}

	private static byte[] gameSettings(XElement settings)
	{
		var stream = new MemoryStream();
		var output = new AMF3Writer(stream);
		SerializationUtils.writeDynamicObject((VODynamicType)VoXml.read(settings.Element("SettingsVO")), output);
		foreach (string number in SETTING_NUMBERS)
		{
			output.writeInt((int?)settings.Attribute(number) ?? 0);
		}
		foreach ((string name, Entries entries) in SECTIONS)
		{
			writeSection(output, entries, entriesOf(settings.Element(name)));
		}
		writeCostToRubies(output, settings.Element("costToRubies"));
		return stream.ToArray();
	}

	private static List<XElement> entriesOf(XElement section)
	{
		return section != null ? section.Elements().ToList() : new List<XElement>();
	}

	private static void writeSection(AMF3Writer output, Entries entries, List<XElement> items)
	{
		if (entries != Entries.FLAGGED)
		{
			output.writeInt(items.Count);
		}
		foreach (XElement item in items)
		{
			switch (entries)
			{
				case Entries.OWN_FIELDS:
					((IExternalizable)VoXml.read(item)).writeExternal(output);
					break;
				case Entries.WITH_CLASS:
					SerializationUtils.writeDynamicObject((VODynamicType)VoXml.read(item), output);
					break;
				case Entries.NAMES:
					output.writeInt((int)item.Attribute("key"));
					output.writeUTF((string)item.Attribute("value"));
					break;
				case Entries.NUMBERS:
					output.writeInt((int)item.Attribute("key"));
					output.writeInt((int)item.Attribute("value"));
					break;
				case Entries.FLAGGED:
					output.writeByte(1);
					((IExternalizable)VoXml.read(item)).writeExternal(output);
					break;
			}
		}
		if (entries == Entries.FLAGGED)
		{
			output.writeByte(0);
		}
	}

	/// <summary>The prices of CostToRubieConverter: three numbers, three id/price lists, the thresholds.</summary>
	private static void writeCostToRubies(AMF3Writer output, XElement prices)
	{
		output.writeDouble((double?)prices?.Attribute("priceMultiplier") ?? 1d);
		output.writeDouble((double?)prices?.Attribute("coinPrice") ?? 0d);
		output.writeDouble((double?)prices?.Attribute("perSecondPrice") ?? 0d);
		foreach (string list in new[] { "goods", "items", "genericCurrencies" })
		{
			List<XElement> items = entriesOf(prices?.Element(list));
			output.writeInt(items.Count);
			foreach (XElement item in items)
			{
				output.writeInt((int)item.Attribute("key"));
				output.writeDouble((double)item.Attribute("value"));
			}
		}
		List<XElement> thresholds = entriesOf(prices?.Element("thresholds"));
		output.writeInt(thresholds.Count);
		foreach (XElement threshold in thresholds)
		{
			((IExternalizable)VoXml.read(threshold)).writeExternal(output);
		}
	}
}
