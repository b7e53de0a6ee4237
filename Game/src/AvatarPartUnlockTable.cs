using System;
using System.Collections.Generic;
using System.Linq;
using com.alvoria.anno.achievement;
using com.alvoria.anno.gui;
using static com.alvoria.anno.@global;
using RalroTix;
using PureMVC.Interfaces;
using UnityEngine;

/// <summary>
/// Asset holding the mapping from avatar parts to their achievement and level unlock rules.
/// </summary>
[Serializable]
public class AvatarPartUnlockTable : ScriptableObject {
	public UiFallbackTable uiTable;
	public EventPartVisiblity eventPartVisiblity;

	[HideInInspector] public List<UnlockEntry>	unlocks			= new List<UnlockEntry>();
	private List<AchievementVO> mAchievements;

	/// <summary>
	/// Loaded from the UI on first read and cached, so later achievements are not seen until the
	/// list is set again.
	/// </summary>
	public List<AchievementVO> achievements {
		get { return mAchievements ?? ( mAchievements = ui.currentAchievements() ); }
		set { mAchievements = value; }
	}

	/// <summary>
	/// Checks every entry for the part. The part is unlocked when the entry's achievement has been
	/// earned, or when its fallback level parses to a value from 0 up to the player level. An
	/// unparsable level gives -1, which never unlocks.
	/// </summary>
	public bool getUnlockStatusByPartId( int id ) {
		for ( int i = 0; i < F.count(unlocks); i++ )
		{
			if ( unlocks[i].avatarPartId == id )
			{
				foreach ( AchievementVO a in achievements )
				{
					if ( a.name == this.uiTable.serverAchievements[unlocks[i].achievementId] )
					{
						return true;
					}
				}

				// Reached only when no achievement matched this entry.
				int playerLevel = ui.mPlayerVO.level;
				string unlockLevelString = unlocks[i].fallbackUnlockLevel;
				int unlockLevel = generateNumberFromEndOfString( unlockLevelString );

				if ( unlockLevel <= playerLevel && unlockLevel >= 0 )
				{
					return true;
				}
			}
		}

		return false;
	}

	// Has the part been unlocked in the current session? I.e. has the newly unlocked part
	// alert to be shown? This is not (necessarily) the same as "unlocked", which simply tests whether
	// the part should *be* unlocked in the current session.
	public bool getNewUnlockStatusByPartId( int id, int lastPlayerLevel, List<string> newAchievements ) {
		for ( int i = 0; i < F.count( unlocks ); i++ ) {
			if ( unlocks[i].avatarPartId == id ) {
				
				bool unlockedByLevel		= false;
				bool isPlayerLevelAtLeast	= false;
				
				int playerLevel		= ui.mPlayerVO.level;
				// Level unlocks count only when the player has levelled up since lastPlayerLevel.
				if(lastPlayerLevel		< playerLevel)
				{
					string unlockLevelString	= unlocks[i].fallbackUnlockLevel;
					int unlockLevel				= generateNumberFromEndOfString( unlockLevelString );


					isPlayerLevelAtLeast		= unlockLevel <= playerLevel && unlockLevel >=0;
					// Set only when the unlock level was already reached at the previous level.
					unlockedByLevel				= isPlayerLevelAtLeast && ( unlockLevel <= lastPlayerLevel);	
				}

				// Be careful not to be confused between "has been unlocked" and "will have been unlocked on this screen
				// load". newAchievements only stores a list of NEW achievements, not a list of all achievements. Therefore
				// it can only be used to tell whether an alert should be shown, not whether the part is active.
				
				bool unlockedByAchievement = false;
				foreach ( AchievementVO a in achievements ) {
					if ( a.name == this.uiTable.serverAchievements[unlocks[i].achievementId] ) {
						unlockedByAchievement = true;
						break;
					}
				}
				
				bool isNewUnlockedAchievement = false;
				// Only earned achievements can be new, and a null list means there are none.
				if ( unlockedByAchievement && newAchievements != null) {
					
					foreach ( string s in newAchievements ) {
						if ( s == this.uiTable.serverAchievements[unlocks[i].achievementId] ) {
							isNewUnlockedAchievement = true;
							break;
						}
					}
				}

				// Order of these IF tests is important as logic branches feed through
				if ( isPlayerLevelAtLeast && isNewUnlockedAchievement ) {
					return true;
				}

				if ( isNewUnlockedAchievement && !unlockedByLevel) {
					return true;
				}

				if( isPlayerLevelAtLeast && !unlockedByAchievement) {
					// Achievement unlock will not yet exist for the level.
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Strips "PlayerLevel" and parses the rest. "PlayerLevel12" gives 12. Null, empty or any other
	/// non-digit text gives -1.
	/// </summary>
	private int generateNumberFromEndOfString( string s ) {
		if ( E.isNullOrEmpty( s ) ) {
			return -1;
		}

		string number = s.Replace( "PlayerLevel", string.Empty );

		foreach ( char c in number ) {
			if ( !Char.IsDigit( c ) ) {
				return -1;
			}
		}

		return E.toInt( number );
	}

	public string getLocaKeyByPartId( int id ) {
		UnlockEntry unlock = getUnlockEntryByPartId( id );
		return unlock != null ? unlock.locaKey : string.Empty;
	}

	public string getUnlockCriteriaByPartId( int id ) {
		UnlockEntry unlock = getUnlockEntryByPartId( id );
		return unlock != null ? unlock.unlockCriteria : string.Empty;
	}

	/// <summary>
	/// Fills an empty fallback level from the UI table and stores it on the entry, so the lookup
	/// happens only once per entry.
	/// </summary>
	public UnlockEntry getUnlockEntryByPartId( int id ) {
		UnlockEntry entry = unlocks.FirstOrDefault( unlock => unlock.avatarPartId == id );
		if ( entry != null && E.isNullOrEmpty( entry.fallbackUnlockLevel ) ) {
			FallbackEntry fallbackEntry = uiTable.getFallbackEntryByAchievementId( entry.achievementId );
			if ( fallbackEntry != null ) {
				entry.fallbackUnlockLevel = fallbackEntry.level.name;
			}
		}
		return entry;
	}

	/// <summary>
	/// Re-sorts by part id after each add and replaces the list instance.
	/// </summary>
	public void addUnlock( UnlockEntry unlock ) {
		unlocks.Add( unlock );
		unlocks = unlocks.OrderBy( o=> o.avatarPartId ).ToList();
	}

	/// <summary>
	/// Takes a list index, not a part id.
	/// </summary>
	public void removeUnlock( int id ) {
		unlocks.RemoveAt( id );
	}
}

[Serializable]
public class UnlockEntry {
	public int		avatarPartId;
	public int		achievementId;
	public string	locaKey;
	public string	unlockCriteria;
	public string	fallbackUnlockLevel;

	public UnlockEntry( int avatarPartId, int achievementId, string locaKey,
			string unlockCriteria, string fallbackUnlockLevel ) {
		this.avatarPartId			= avatarPartId;
		this.achievementId			= achievementId;
		this.locaKey				= locaKey;
		this.unlockCriteria			= unlockCriteria;
		this.fallbackUnlockLevel	= fallbackUnlockLevel;
	}

	public override string ToString() {
		return string.Format( "part={0} ach={1} loca={2} crit={3} fb={4}",
				avatarPartId, achievementId, locaKey, unlockCriteria, fallbackUnlockLevel );
	}
}

/// <summary>
/// Event names a part may belong to, and the one that is active now.
/// </summary>
[Serializable]
public class EventPartVisiblity {
	public string activeVisibilityName;
	public List<string> visibilityNames = new List<string>();
}
