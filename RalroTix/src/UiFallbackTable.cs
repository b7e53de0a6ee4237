using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A level that unlocks things, by name (e.g. "PlayerLevel5") and value (5).
/// </summary>
[Serializable]
public class UnlockLevel
{
	public string name;
	public int value;
}

/// <summary>
/// A UI achievement that is given by reaching a level, for players who did not earn it otherwise.
/// </summary>
[Serializable]
public class FallbackEntry
{
	public string achievement;
	public UnlockLevel level;
}

/// <summary>
/// Asset with the UI's fallback achievements: which UI achievement each level gives, the levels by
/// name, and the server's achievement names by id.
/// </summary>
public class UiFallbackTable : ScriptableObject
{
	/// <summary>
	/// The unlock levels, found by name.
	/// </summary>
	[Serializable]
	public class UnlockLevels
	{
		public List<UnlockLevel> levels = new List<UnlockLevel>();

		public UnlockLevel get( string name )
		{
			return levels.Find( level => level.name == name );
		}
	}

	public List<FallbackEntry> fallbackList = new List<FallbackEntry>();
	public UnlockLevels unlockLevels = new UnlockLevels();
	/// <summary>
	/// The server's achievement names; an achievement's id is its index.
	/// </summary>
	public List<string> serverAchievements = new List<string>();

	/// <summary>
	/// The fallback entry for the server achievement with the id, or null.
	/// </summary>
	public FallbackEntry getFallbackEntryByAchievementId( int achievementId )
	{
		if ( achievementId < 0 || achievementId >= serverAchievements.Count ) { return null; }
		string achievement = serverAchievements[achievementId];
		return fallbackList.Find( entry => entry.achievement == achievement );
	}
}
