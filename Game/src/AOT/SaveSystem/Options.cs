using System;

namespace AOT.SaveSystem
{
	/// <summary>
	/// The player's settings from the options screen.
	/// </summary>
	[Serializable]
	public class Options
	{
		public bool showDynamicAdvisor = true;
		public bool playSound = true;
		public bool playMusic = true;
		public bool pushEnabled = true;
		public bool sharingEnabled = true;
		/// <summary>
		/// How much the upgrade info layer shows: 0, 1 or 2.
		/// </summary>
		public int upgradeState;
		/// <summary>
		/// The quest text mode (QuestTextMode as int).
		/// </summary>
		public int instantText;
	}
}
