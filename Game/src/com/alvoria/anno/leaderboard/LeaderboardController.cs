/*
 * Sends leaderboard requests to the server and passes the answers on to the rest of the client.
 * request and requestPosition fill a message object and send it through the UI's client messages
 * under their own command. update and updatePosition broadcast the received data as notifications.
 * The static logging flag is shared by all methods: enableLogging sets it, and the next answer
 * handled clears it again.
 */
using System;
using com.alvoria.anno.communication;
using com.alvoria.anno.scoring;
using com.alvoria.anno.gui;
using com.alvoria.anno.gameobjects;



namespace com.alvoria.anno.leaderboard
{
	public class LeaderboardController : global::flash.Object
	{
		// set true to log leaders and targets'position
		private static bool mLoggingEnabled = false;
		
		public LeaderboardController()
		{
			
		}
		
		// request
		public static void  request(ScoringTable _table, int _startPos, int _maxEntries, ScoringViewFilterType _filter, ScoringPositionType _positionType)
		{
			GetScoringMessageVO message = null;
			
			message = new GetScoringMessageVO();
			message.scoringTable = _table;
			message.startPos = _startPos;
			message.maxEntries = _maxEntries;
			message.filter = _filter;
			
			message.positionType = _positionType;

			@global.ui.mClientMessages.sendMessage(COMMAND.GET_SCORING_TABLE, message);
		}
		
		public static void  requestPosition(ScoringTable _table, string _targetName)
		{
			FindScoringPositionMessageVO message = null;
			
			message = new FindScoringPositionMessageVO();
			message.scoringTable = _table;
			message.targetName = _targetName;
			
			@global.ui.mClientMessages.sendMessage(COMMAND.FIND_SCORING_POSITION, message);
		}
		
		
		public static void  enableLogging(bool _enabled)
		{
			mLoggingEnabled = _enabled;
		}
		
		// handler
		public static void  update(global::com.alvoria.anno.scoring.ClientScoringVO _scoring)
		{
			ScoringDefinitionVO scoringDefinition = null;
			string log = null;
			
			// The notification goes out first, whether or not logging is on.
			ApplicationFacade.sendNotification("leaderboardReceived", _scoring);
			
			if (mLoggingEnabled == true)
			{
				scoringDefinition = GameSettingsVO.getScoringDefinition(_scoring.scoringTable);
				
				if (global::flash.Object.AreEqual(scoringDefinition.idType, ScoringIdType.GUILDID) == true)
				{
					foreach (ClientScoringEntryVO entry in _scoring.entries)
					{
					}
				}
				else
				{
					foreach (ClientScoringEntryVO entry in _scoring.entries)
					{
						// A guildId of 0 or below yields "[]"; otherwise the guild name is
						// followed by its tag in parentheses, e.g. Knights(KN).
						log = ((entry.playerInfo.guildId > 0) ? (entry.playerInfo.guildName + "(" + entry.playerInfo.guildTag + ")") : "[]");
					}
				}
				
				// Clearing the flag here limits logging to one response for each
				// enableLogging(true) call.
				enableLogging(false);
			}
		}
		
		public static void  updatePosition(FindScoringPositionAnswerVO _position)
		{
			ApplicationFacade.sendNotification("leaderboardPositionReceived", _position);
			
			if (mLoggingEnabled == true)
			{
				// Position answers also clear the flag, so whichever answer arrives first ends
				// logging.
				enableLogging(false);
			}
		}
	}
}
