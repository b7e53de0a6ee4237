/*
 * Debug component whose inspector fields hold amounts and names, and whose public methods turn
 * them into cheat events or a time skip sent through the UI's client message channel. Awake fills
 * default quest and highlight names, optionally adds a UDP remote console and a UDP log writer,
 * and registers a debug-level mediator that logs notifications; OnDestroy removes it again. Island
 * layout commands read a CheatMediator found lazily in the application facade. Every send does
 * nothing while the global ui or its message channel is missing.
 */
#region USING

using AOT.Mediators;
using com.alvoria.anno;
using com.alvoria.anno.communication;
using com.alvoria.anno.cheat;
using com.alvoria.anno.gui;
using com.alvoria.anno.integration;
using RalroTix;
using RalroTix.Gui;
using UnityEngine;
using AOT.Gui;
using System;

#endregion

public class Cheats : PureMVCBehaviour {

	[HideInInspector]
	public float eventScreenDaysLeft;
	[HideInInspector]
	public int rubies = 2000;
	[HideInInspector]
	public int coins = 100;
	[HideInInspector]
	public int goods = 100;
	[HideInInspector]
	public string goodName = "Wood";
	[HideInInspector]
	public int minutesToSkip = 180;
	[HideInInspector]
	public UiView forceView = UiView.MENU;
	[HideInInspector]
	public string aomDevGameworld = "2";
	[HideInInspector]
	public int aomDevMaintenanceInMinutes = 15;

	[HideInInspector]
	public string questPoolXml;
	[HideInInspector]
	public string questName;
	[HideInInspector]
	public int questId;

	[HideInInspector]
	public string achievement;
	[HideInInspector]
	public string highlightChain;

	[HideInInspector]
	public string uiNotificationData;
	[HideInInspector]
	public UiNotification.Type uiNotificationType;
	[HideInInspector]
	public UiView uiNotificationView;

	[HideInInspector]
	public bool forceAllUIButtons;

	[HideInInspector]
	public string chatPlayerNames;

	[HideInInspector]
	public int visitPlayerId;
	[HideInInspector]
	public int visitPlayerIsland;

	[HideInInspector]
	public int gainResourceType;

	public bool attachRemoteControl;

	public string udpLogAddress;


	CheatMediator mCheatMediator;


	/// <summary>
	/// Looked up by name on first access and cached; while no mediator is registered it stays null
	/// and the lookup repeats on the next access.
	/// </summary>
	CheatMediator cheatMediator {
		get {
			if (mCheatMediator == null) {
				mCheatMediator = ApplicationFacade.instance.retrieveMediator("CheatMediator") as CheatMediator;
			}
			return mCheatMediator;
		}
	}
	
	
	public void Awake() {
		// Defaults apply only to empty values, so values set in the inspector are kept.
		if (highlightChain.isNullOrEmpty()) {
			highlightChain = "TestHighlight";
		}

		if (questPoolXml.isNullOrEmpty()) {
			questPoolXml = "pool_TutMain2.xml";
		}

		if (questName.isNullOrEmpty()) {
			questName = "TutVisitNpcIsland2";
		}

		if (attachRemoteControl) {
			gameObject.AddComponent(typeof(RemoteUdpConsole));
		}

		if (udpLogAddress.hasChars()) {
            addUdpLogWriter();
		}

		// The debug log of the notifications between the game's parts, while the panel lives.
		registerMediator(new LogCommunicationMediator(RalroTix.Logging.LogLevel.DEBUG));
	}

	public void OnDestroy() {
		facade.removeMediator(LogCommunicationMediator.NAME);
	}

    /// <summary>
    /// The writer is added fresh each time; it is restarted only when its preset address differs
    /// from udpLogAddress.
    /// </summary>
    private void addUdpLogWriter() {
        var udpWriter = (UdpLogWriter)gameObject.AddComponent(typeof(UdpLogWriter));
        if (udpWriter.sendToIpAddress != udpLogAddress) {
            udpWriter.sendToIpAddress = udpLogAddress;
            udpWriter.restart();
        }
    }

	public void trashCoins() {
		// Coin and goods amounts are scaled by defines.UNIT_SCALE_FACTOR, and removal sends the
		// negative amount through the same command; coins = 100 sends -100 times the factor.
		double amount = -defines.UNIT_SCALE_FACTOR * (double)coins;
		sendCheat(CheatCommands.GIVE_COINS, amount);
		sendNotification("CheatApplied");
	}

	public void giveCoins() {
		double amount = defines.UNIT_SCALE_FACTOR * (double)coins;
		sendCheat(CheatCommands.GIVE_COINS, amount);
		sendNotification("CheatApplied");
	}

	public void addGoods() {
		// Applies to goods as a whole, with no good name; the single-good variants pass goodName.
		sendCheat(CheatCommands.ADD_GOODS, defines.UNIT_SCALE_FACTOR * goods);
		sendNotification("CheatApplied");
	}

	public void trashGoods() {
		sendCheat(CheatCommands.ADD_GOODS, -defines.UNIT_SCALE_FACTOR * goods);
		sendNotification("CheatApplied");
	}

	public void addSingleGood() {
		sendCheat(CheatCommands.ADD_SINGLE_GOOD, defines.UNIT_SCALE_FACTOR * goods, goodName);
		sendNotification("CheatApplied");
	}

	public void trashSingleGood() {
		sendCheat(CheatCommands.ADD_SINGLE_GOOD, -defines.UNIT_SCALE_FACTOR * goods, goodName);
		sendNotification("CheatApplied");
	}

	/// <summary>
	/// Rubies are sent unscaled and without the CheatApplied notification.
	/// </summary>
	public void giveRubies() {
		sendCheat(CheatCommands.GIVE_RUBIES, rubies);
	}

	public void trashRubies() {
		sendCheat(CheatCommands.GIVE_RUBIES, -rubies);
	}

	public void skipTime() {
		// Minutes become seconds: the default 180 sends 10800.
		var skipMinutes = 60 * minutesToSkip;
		var forwardTime = new IntegerVO() { 
			value = skipMinutes 
		};

		sendMessage(COMMAND.ANNO_SPOOL_TIME, forwardTime);
	}

	/// <summary>
	/// Targets the island currently shown, whose id is passed as the cheat value.
	/// </summary>
	public static void nukeIsland() {
		if (@global.ui == null) {
			return;
		}

		// The parameter is the island id.
		sendCheat(CheatCommands.NUKE_ISLAND, @global.ui.mVisibleIslandId);
	}

	public void getLayout() {
		cheatMediator.getLayout();
	}

	public void useLayout(string islandLayout = null)
	{
		// A negative visible island id means no island is shown, so nothing is sent.
		if (@global.ui == null || @global.ui.mVisibleIslandId < 0) {
			return;
		}

		// A null or empty argument falls back to the layout stored in the mediator; if that is
		// null, nothing is sent.
		if (islandLayout.isNullOrEmpty()) {
			islandLayout = getIslandLayout();
		}

		if (islandLayout == null) {
			return;
		}

		sendCheat(CheatCommands.USE_LAYOUT, @global.ui.mVisibleIslandId, islandLayout);
		sendNotification("CheatApplied");
	}

	public string getIslandLayout() {
		return cheatMediator.islandLayout;
	}

	public bool hasIslandLayout() {
		// Unlike the other layout accessors, this one tolerates a missing mediator and returns
		// false.
		return cheatMediator != null && cheatMediator.hasIslandLayout;
	}

	/// <summary>
	/// Values travel as double, so island ids and counts are converted; the text defaults to empty
	/// for cheats that need none.
	/// </summary>
	private static void sendCheat(CheatCommands cheat, double value, string s = "") {
		var ev = new CheatEvent(cheat, value, s);
		sendMessage(COMMAND.CHEAT_MESSAGE, ev);
	}

	private static void sendMessage(COMMAND command, VODynamicType message) {
		if (@global.ui == null || @global.ui.mClientMessages == null) {
			return;
		}

		@global.ui.mClientMessages.sendMessage(command, message);
	}
}
