using System;

namespace AOT.SaveSystem
{
	/// <summary>
	/// What the player has done so far on this savegame; kept on the device and in the cloud.
	/// </summary>
	[Serializable]
	public class PlayerData
	{
		public bool finishedFirstContact;
		public bool builtAShip;
		public DateTime lastEventScreenShowDateUtc = DateTime.MinValue;
	}
}
