/*
 * View data for a level-up panel. The constructor stores level, threshold, fulfilled flag,
 * unlocked levels, unlock time, unlockings and rewards, and read-only properties return them. The
 * vectors are kept as the same references the caller passed. runningQuestVO is the only public
 * field that can be set after construction.
 */
using AOT;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.quest;
using flash;
using System;

namespace com.alvoria.anno.gui.fullscreenPanel.levelUp.model.vo {
	public class PlayerLevelUpGVO : flash.Object {
		
		public PlayerLevelUpGVO(string level, uint thresholdValue, bool fullfield, Vector<LevelUpUnlockedLevelGVO> unlockedLevels, double timeUnlocked, Vector<LevelUpUnlockingVO> unlockings, Vector<RewardEntryVO> rewards) {
			this._level = level;
			this._thresholdValue = thresholdValue;
			this._fullfield = fullfield;
			this._unlockedLevels = unlockedLevels;
			this._timeUnlocked = timeUnlocked;
			this._unlockings = unlockings;
			this._rewards = rewards;
		}
		
		/// <summary>
		/// Virtual so CityLevelUpGVO can report its own constant while sharing every other
		/// property.
		/// </summary>
		public virtual string type {
			get {
				return LEVEL_UP_TYPE;
			}
		}
		
		public Vector<RewardEntryVO> rewards {
			get {
				return this._rewards;
			}
		}
		
		public Vector<LevelUpUnlockingVO> unlockings {
			get {
				return this._unlockings;
			}
		}
		
		public Vector<LevelUpUnlockedLevelGVO> unlockedLevels {
			get {
				return this._unlockedLevels;
			}
		}
		
		public double timeUnlocked {
			get {
				return this._timeUnlocked;
			}
		}
		
		public uint thresholdValue {
			get {
				return this._thresholdValue;
			}
		}
		
		public string level {
			get {
				return this._level;
			}
		}
		
		public bool fullfield {
			get {
				return this._fullfield;
			}
		}
		
		public const string LEVEL_UP_TYPE = "playerLevelLevelUp";
		
		/// <summary>
		/// Public and writable, unlike the constructor values; nothing here sets it.
		/// </summary>
		public RunningQuestVO runningQuestVO;
		
		private string _level;
		
		private uint _thresholdValue;
		
		private bool _fullfield;
		
		private double _timeUnlocked;
		
		private Vector<LevelUpUnlockedLevelGVO> _unlockedLevels;
		
		private Vector<LevelUpUnlockingVO> _unlockings;
		
		private Vector<RewardEntryVO> _rewards;
	}
}
