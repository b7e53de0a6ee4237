/*
 * Carries the result of a server-info query. It holds an account, a proposed player name that is
 * never left null, a result, and a list of worlds that starts empty and grows only through
 * addWorld.
 */
using RalroTix;
using System;
using System.Collections.Generic;

namespace AOT.Account
{
	[Serializable]
	public class ServerInfoResponse
	{
		// reference to the corresponding account for the session.
		public IAccount account{ get; private set; }

		public readonly string proposedPlayerName;

        public IList<ServerWorldData> worlds{ get; private set; }

		public MobileAuthResult result;

		[Serializable()]
		public class ServerWorldData
		{
			public string id;
			public string worldName;
			public string worldLoad;
			
			public string toString()
			{
				// Joins the name and the load with two spaces. This is a plain method, not an
				// override of ToString.
				return string.Format("{0}  {1}", worldName, worldLoad) ;
			}
		}
		
		public ServerInfoResponse(string playerName, MobileAuthResult result, IAccount anAccount)
		{
			this.result = result;
			this.proposedPlayerName = playerName ?? string.Empty;
			this.worlds = new List<ServerWorldData>();
			this.account = anAccount;
		}
		
		public void addWorld(string id, string worldName, string worldLoad)
		{
			var serverWorldData = new ServerWorldData { id = id, worldLoad = worldLoad, worldName = worldName };
			this.worlds.Add(serverWorldData);
		}
	}
}
