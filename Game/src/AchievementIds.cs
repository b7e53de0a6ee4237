using System;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// The ids the achievement platform knows the game's achievements by, per kind of achievement:
/// each entry pairs the game's achievement name with its platform id.
/// </summary>
public class AchievementIds : ScriptableObject
{
	[Serializable]
	public class Entry
	{
		public string name;
		public string platformId;
	}

	public Entry[] uiAchievements = new Entry[0];
	public Entry[] miscAchievements = new Entry[0];
	public Entry[] intermediateLevelAchievements = new Entry[0];

	private Dictionary<string, string> mUiAchievementsDict;
	private Dictionary<string, string> mMiscAchievementsDict;
	private Dictionary<string, string> mIntermediateLevelAchievementsDict;

	public Dictionary<string, string> uiAchievementsDict
	{
		get { return mUiAchievementsDict ?? (mUiAchievementsDict = toDictionary(uiAchievements)); }
	}

	public Dictionary<string, string> miscAchievementsDict
	{
		get { return mMiscAchievementsDict ?? (mMiscAchievementsDict = toDictionary(miscAchievements)); }
	}

	public Dictionary<string, string> intermediateLevelAchievementsDict
	{
		get { return mIntermediateLevelAchievementsDict ?? (mIntermediateLevelAchievementsDict = toDictionary(intermediateLevelAchievements)); }
	}

	/// <summary>
	/// A name listed twice keeps its last id.
	/// </summary>
	private static Dictionary<string, string> toDictionary(Entry[] entries)
	{
		var result = new Dictionary<string, string>(StringComparer.Ordinal);
		if (entries != null)
		{
			foreach (var entry in entries)
			{
				if (entry != null && !string.IsNullOrEmpty(entry.name))
				{
					result[entry.name] = entry.platformId;
				}
			}
		}
		return result;
	}
}
