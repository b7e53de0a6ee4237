/*
 * Drives client startup. InitZone.Init prepares the UI and the server connection, then a chain of
 * load callbacks runs in order: gfx settings, GUI groups, gui_resources.xml and advisor settings.
 * Each step adds to a progress total, and the last step fires the callback that Init registered in
 * a static dispatcher. Parse holds the loaders and parsers that fill @global tables: gfx values,
 * per-building and per-island parameters, goods groups, build menu pages, and BuildingGVO indexes
 * by name, output resource and level. The progress label comes from the last remote message, and
 * all state is static, so reset must run before a second startup.
 */
using System.Collections.Generic;
using RalroTix.Logging;
using flash;
using flash.events;
using flash.net;
using RalroTix;
using Event = flash.events.Event;
using mx.rpc.remoting;
using com.alvoria.anno.advisor;
using com.alvoria.anno.building;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.map;
using com.alvoria.anno.nlib;
using com.alvoria.anno.player;
using com.alvoria.anno.preloader;
using com.alvoria.anno.serverstate;
using com.alvoria.anno.street;
using com.alvoria.anno.gui.utils;
using com.alvoria.anno.communication;
using com.alvoria.anno.island;

namespace com.alvoria.anno {
    /// <summary>
    /// Static-only coordinator; each handler adds progress points and hands off to the next loader,
    /// ending in GfxResourcesLoadedCompleteHandler.
    /// </summary>
    public class InitZone : flash.Object {
		private const bool LOADING_TIME_MEASURE = false;
		
        // Loading Screen progress delegate
        public static Event<string, float> loadingProgress;

        /// <summary>
        /// Accumulated progress points; increasePercentFromLoadingScreen divides this sum by 70 to
        /// get the fraction sent to loadingProgress.
        /// </summary>
        private static double mPercentLoadingScreen;

        /// <summary>
        /// Holds the completion callback registered by Init; GfxResourcesLoadedCompleteHandler
        /// triggers it with doAction.
        /// </summary>
        private static CustomDispatcher mDispatcherInitStaticForAllZones = new CustomDispatcher();

        /// <summary>
        /// Replacing the dispatcher drops callbacks from an earlier Init, and clearing lastMessage
        /// makes the progress label fall back to the connecting text.
        /// </summary>
        public static void reset() {
            mDispatcherInitStaticForAllZones = new CustomDispatcher();
            mPercentLoadingScreen = 0;
            RemoteObject.lastMessage = null;
        }

        /// <summary>
        /// Fires clamp(total/70, 0.001, 0.999). For example, after 60 points it reports 60/70 ≈
        /// 0.857, and once the total reaches 70 every later call reports 0.999, which leaves 1 to
        /// finishLoadingProgress.
        /// </summary>
        public static void increasePercentFromLoadingScreen(int _percent) {
			string loadingText = makeInitZoneProgressText();

			// While the total is still zero, an extra event at exactly 0 is sent before the
			// clamped one.
			if (mPercentLoadingScreen == 0)
				loadingProgress.fire(loadingText, 0f);

            mPercentLoadingScreen += _percent;
            
			float loadingProgressFloat = RalroTix.M.clamp((float)(mPercentLoadingScreen/70.0), 0.001f, 0.999f);
			loadingProgress.fire(loadingText, loadingProgressFloat);
        }
        
        /// <summary>
        /// This is the only path that reports exactly 1, because the clamp caps
        /// increasePercentFromLoadingScreen at 0.999.
        /// </summary>
        public static void finishLoadingProgress() {
			string loadingText = makeInitZoneProgressText();
			loadingProgress.fire(loadingText, 1f);
        }


		/// <summary>
		/// Picks the label from RemoteObject.lastMessage. No message gives the connecting text, a
		/// ClientInitializationMessage gives the initializing text, and a ServerCallVO gives its
		/// command's text; any other message type keeps the connecting text.
		/// </summary>
		private static string makeInitZoneProgressText ()
		{
			string loadingText = getLocaLabel("STARTUP_ConnectingToServer");

			object lastMessage = RemoteObject.lastMessage;
			if (lastMessage != null)
			{
				if (lastMessage is ClientInitializationMessage)
				{
					loadingText = getLocaLabel("STARTUP_InitializingClient");
				}
				else
				{
					ServerCallVO serverCall = lastMessage as ServerCallVO;
					if (serverCall != null)
					{
						COMMAND command = serverCall.type;
						// A ServerCallVO without a type is logged and keeps the connecting label.
						if (command != null)
						{
							loadingText = makeInitZoneProgressTextFromCommand(command);
						}
						else
						{
							Log.xerror("GAME", "InitZone.makeInitZoneProgressText(NULL COMMAND)");
						}
					}
				}
			}
			return loadingText;
		}

		/// <summary>
		/// Matches by ordinal. GET_ZONE_DATA and ANNO_GET_UPDATES share one label, and any unlisted
		/// command yields the literal "..." instead of a localized text.
		/// </summary>
		private static string makeInitZoneProgressTextFromCommand (COMMAND command)
		{
			if (command.ordinal == COMMAND.PRELOADING_ZONE.ordinal)
			{
				return getLocaLabel("STARTUP_PreloadingIsland");
			}
			else if (command.ordinal == COMMAND.GET_ZONE_DATA.ordinal || command.ordinal == COMMAND.ANNO_GET_UPDATES.ordinal)
			{
				return getLocaLabel("STARTUP_LoadingIsland");
			}
			else if (command.ordinal == COMMAND.GET_ISLAND_DATA.ordinal)
			{
				return getLocaLabel("STARTUP_PreparingIsland");
			}
			else if (command.ordinal == COMMAND.ENTERING_WORLD.ordinal)
			{
				return getLocaLabel("STARTUP_SwitchingToIsland");
			}
			return "...";
		}

		/// <summary>
		/// Looks up id in the "LAB" text category of the LocaManager singleton.
		/// </summary>
		private static string getLocaLabel (string id)
		{
			return LocaManager.getInstance().getText("LAB", id, null);
		}

        /// <summary>
        /// A GAME_STATE of null or "game" is normalized to "game" and opens server communication.
        /// Any other state starts the local chain instead, by loading gfx_settings.xml with
        /// gfxSettingsLoadedHandler as its completion. _callBack is added last and runs when the
        /// chain calls doAction.
        /// </summary>
        public static void Init(Function _callBack) {
			if (CustomPreloader.GAME_STATE == null
			    || CustomPreloader.GAME_STATE == "game")
			{
				CustomPreloader.GAME_STATE = "game";
			}

            Calculations.init();

			// The GeneralInterface must exist before the branches below, which use its
			// mClientMessages and mPlayerVO.
			@global.ui = new GeneralInterface ();
			if (CustomPreloader.GAME_STATE == "game")
			{
				@global.ui.mClientMessages.InitializeServerCommunication ();
			}
			else
			{
                Parse.parseGfxSettings(FilenameUtil.findHashMapping(GfxResource.gfxFolder() + "gfx_settings.xml"), new Function(gfxSettingsLoadedHandler));
			}
			
			// Wir haben jetzt sowas wie eine Big Brother Connection. Die ist der erste Client sofort und kriegt noch ganz am Anfang die Zonendaten geliefert:
			if(CustomPreloader.USE_BIG_BROTHER && CustomPreloader.GAME_STATE == "game")
			{
				// The preloading request carries the auth user as playerId, the client version,
				// and the auth token as sessionId. It is sent under that player id while the local
				// PlayerVO still holds the placeholder id -1.
				ClientInitializationMessage initMessage = new ClientInitializationMessage();
				initMessage.playerId = ConnectionManager.GetInstance().dsoAuthUser;
				initMessage.version = defines.VERSION_INFO;
				initMessage.sessionId = ConnectionManager.GetInstance().dsoAuthToken;
				
				COMMAND command = COMMAND.PRELOADING_ZONE;
				
				@global.ui.mPlayerVO = new PlayerVO();
				@global.ui.mPlayerVO.playerID = -1;

				@global.ui.mClientMessages.sendMessageWithDifferentPlayerId(command, initMessage.playerId, initMessage);
			}

			// Zeroes the total, so the following call with 0 emits the initial events at 0 and
			// 0.001.
			initLoadingScreen();
			InitZone.increasePercentFromLoadingScreen(0);
			mDispatcherInitStaticForAllZones.addEventListener(CustomDispatcher.mAction, _callBack);
        }

        //This is called for the first controller ever and starts all necessary things for the first zone.
        public static void initLoadingScreen() {
            mPercentLoadingScreen = 0;
        }

        public static void loadingFinished() {
        }

        /// <summary>
        /// Entry point of the load chain. It adds 80 points and sets up the GUI groups for game
        /// mode, which also sets GAME_STATE to "game". It then moves on to
        /// gameSettingsLoadedHandler synchronously with a null event.
        /// </summary>
        public static void gfxSettingsLoadedHandler(Event _event) {
			string gameSettingsFile = null;
			CustomXML gameSettingsXML = null;
            gameSettingsFile = FilenameUtil.findHashMapping(GfxResource.gfxFolder() + @global.gameSettingsFilename);
            gameSettingsXML = new CustomXML();
            increasePercentFromLoadingScreen (80);

            Parse.initGuiGroupsForGame();

            gameSettingsLoadedHandler(null);
        }

        /// <summary>
        /// Adds 51 points and requests gui_resources.xml, passing guiResourcesLoadedHandler as the
        /// load's completion function.
        /// </summary>
        private static void gameSettingsLoadedHandler(Event _event) {
            increasePercentFromLoadingScreen (51);
			Parse.parseGuiResources(new Function(guiResourcesLoadedHandler));
        }

        /// <summary>
        /// Adds 54 points and starts advisor settings parsing, with the next step as its callback.
        /// </summary>
        private static void guiResourcesLoadedHandler(Event _event) {
            increasePercentFromLoadingScreen (54);
            AdvisorDefinitionManager.parseAdvisorSettings(new Function(avdisorSettingsLoadedHandler));
        }

        /// <summary>
        /// Forwards with a null event and adds no progress of its own.
        /// </summary>
        private static void avdisorSettingsLoadedHandler(Event _event) {
			allSettingsLoadedHandler(null);
        }

        private static void allSettingsLoadedHandler(Event _event) {
            increasePercentFromLoadingScreen (50);
            GfxResourcesLoadedCompleteHandler();
        }

        /// <summary>
        /// Last step: adds 52 points and fires the dispatcher, which runs the callback that Init
        /// registered.
        /// </summary>
        private static void GfxResourcesLoadedCompleteHandler() {
            increasePercentFromLoadingScreen (52);
            mDispatcherInitStaticForAllZones.doAction();

        }
    }

    public class Parse : flash.Object {
        private const bool SHOW_XML_INFO = false;

        /// <summary>
        /// Parses the loader's text into CustomXML. Any Error thrown while parsing or applying the
        /// settings is shown as a gfx_settings.xml error instead of propagating.
        /// </summary>
        private static void dispatcherGfxSettingsText(Event _event) {
            URLLoader loader = _event.target as URLLoader;
            try {
                CustomXML xml = new CustomXML();
                xml.setXMLString(String(loader.text));
                dispatcherGfxSettingsFinal(xml);
            } catch (Error e) {
                ErrorMessages.showErrorMessage("Error parsing gfx_settings.xml: " + e);
            }
        }

        /// <summary>
        /// Same as dispatcherGfxSettingsText, but reads loader.data cast to string.
        /// </summary>
        private static void dispatcherGfxSettings(Event _event) {
            URLLoader loader = _event.target as URLLoader;
            try {
                CustomXML xml = new CustomXML();
                xml.setXMLString(String((string)loader.data));
                dispatcherGfxSettingsFinal(xml);
            } catch (Error e) {
                ErrorMessages.showErrorMessage("Error parsing gfx_settings.xml: " + e);
            }
        }

        private static void dispatcherGfxSettingsFinal(CustomXML root) {
            @global.gfxSettingsRootXML = root;

            CustomXML xml = root.moveToSubNode("Animals");
            @global.animalsEveryIsoGrid = xml.getAttributeInt("AnimalsEveryIsoGrid");
            @global.pedestriansEveryIsoGrid = xml.getAttributeInt("PedestriansEveryIsoGrid");

            CustomXML gameObjects = root.moveToSubNode("GameObjects");
            @global.defaultGosetBuffTwinkleName = gameObjects.getAttributeString("gosetBuffTwinkleName");
            @global.defaultGosetFriendBuffTwinkleName = gameObjects.getAttributeString("gosetForeignBuffTwinkleName");

            CustomXML autoScrollRoot = root.moveToSubNode("AutoScrollToBuildingAtZoneStart");
            Vector<CustomXML> nodes = autoScrollRoot.createChildrenArray();

            // A fresh vector is built on each parse, so parsing again replaces the list instead of
            // appending to it.
            @global.autoScrollToBuildingAtZoneStartList = new Vector<string>();
            string _name;
            foreach (CustomXML autoScrollNode in nodes) {
                _name = autoScrollNode.getAttributeString("name");
                @global.autoScrollToBuildingAtZoneStartList.push(_name);
            }

            CustomXML additionalSortingOffsetRoot = root.moveToSubNode("AdditionalBuildingParameters");
            Vector<CustomXML> nodesList = additionalSortingOffsetRoot.createChildrenArray();

            // Creates one AdditionalBuildingParameters per node, keyed by its name attribute. A
            // repeated name overwrites the earlier entry, and attributes left empty keep the
            // object's defaults.
            foreach (CustomXML buildingNode in nodesList) {
                AdditionalBuildingParameters abp = new AdditionalBuildingParameters();

                _name = buildingNode.getAttributeString("name");
                string sortingOffsetText = buildingNode.getAttributeString("sortOffset");
                if (sortingOffsetText != string.Empty)
                {
                    // Only fields 0 and 1 are read, so any text after a second comma is ignored.
                    Array sortingOffset = flash.String.split(sortingOffsetText, ",");

                    // sortOffset="West,5"
                    // 0 = North    1 = NorthEast    2 = East     3 = SouthEast
                    // 4 = South    5 = SouthWest    6 = West     7 = NorthWest
                    int direction = Calculations.get8DirectonFromString(sortingOffset[0] as string);

                    int sortOffsetAmount = Misc.ParseInt(sortingOffset[1]);

                    abp.direction = direction;
                    abp.sortOffsetAmount = sortOffsetAmount;
                }
                string deleteAlertBoxTitle = buildingNode.getAttributeString("deleteAlertBoxTitle");
                if (deleteAlertBoxTitle != string.Empty)
                {
                    abp.deleteAlertBoxTitle = deleteAlertBoxTitle;
                }
                string deleteAlertBoxMessage = buildingNode.getAttributeString("deleteAlertBoxMessage");
                if (deleteAlertBoxMessage != string.Empty)
                {
                    abp.deleteAlertBoxMessage = deleteAlertBoxMessage;
                }
                @global.additionalBuildingParameters[_name] = abp;
            }
            
            CustomXML additionalIslandParametersRoot = root.moveToSubNode("AdditionalIslandParameters");
            Vector<CustomXML> list = additionalIslandParametersRoot.createChildrenArray();
            
            // Island parameters are keyed by name in the same way; only a non-empty filter is
            // copied.
            foreach (CustomXML islandNode in list) {
                AdditionalIslandParameters aip = new AdditionalIslandParameters();
                _name = islandNode.getAttributeString("name");
                string filter =  islandNode.getAttributeString("filter");
                if(filter != string.Empty){
                	aip.filter = filter;
                }
                @global.additionalIslandParameters[_name] = aip;
            }

            // Each group gets its own sub-node of GameObjects. Backgrounds and Animals go through
            // setGameAndGfxXML, and the rest through setGfxXML.
            CustomXML xmlGameObjects = root.moveToSubNode("GameObjects");
            @global.guiIconGroup.setGfxXML("GuiIcons", xmlGameObjects.moveToSubNode("GuiIcons"));
            @global.backgroundGroup.setGameAndGfxXML("Backgrounds", xmlGameObjects.moveToSubNode("Backgrounds"));
            @global.settlerGroup.setGfxXML("Settlers", xmlGameObjects.moveToSubNode("Settlers"));
            @global.animalGroup.setGameAndGfxXML("Animals", xmlGameObjects.moveToSubNode("Animals"));
            @global.effectGroup.setGfxXML("Effects", xmlGameObjects.moveToSubNode("Effects"));
            @global.shipGroup.setGfxXML("Ships", xmlGameObjects.moveToSubNode("Ships"));
            @global.mapOverlayGroup.setGfxXML("MapOverlays", xmlGameObjects.moveToSubNode("MapOverlays"));
            @global.mapCursorGroup.setGfxXML("MapCursors", xmlGameObjects.moveToSubNode("MapCursors"));
        }

        /// <summary>
        /// Builds GuiResources from the loader text; parse or apply errors are shown as
        /// gui_resources.xml errors.
        /// </summary>
        private static void dispatcherGuiResourcesText(Event _event) {
            URLLoader loader = _event.target as URLLoader;
            try {
                GuiResources xml = GuiResources.readFromXmlString(loader.text);
                dispatcherGuiResourcesFinal(xml);
            } catch (Error e) {
                ErrorMessages.showErrorMessage("Error parsing gui_resources.xml: " + e);
            }
        }

        /// <summary>
        /// Stream variant of dispatcherGuiResourcesText that reads the loader's response stream.
        /// </summary>
        private static void dispatcherGuiResources(Event _event) {
            URLLoader loader = _event.target as URLLoader;
            try {
                GuiResources xml = GuiResources.readFromXmlStream(loader.getResponseStream());
                dispatcherGuiResourcesFinal(xml);
            } catch (Error e) {
                ErrorMessages.showErrorMessage("Error parsing gui_resources.xml: " + e);
            }

        }

        private static void dispatcherGuiResourcesFinal(GuiResources xml) {
            // Page index for productionChainsOnPage; build menu pages are counted from 0 in
            // document order.
            int i = 0;

            defines.UNIT_SCALE_FACTOR = @int(xml.unitScaleFactor);

            // Each warehouse page becomes one Array of chain names pushed onto wareHouseChains.
            foreach (GuiResourcesInternal.WareHousePage page in xml.WareHouseGoods.Page) {
				Array chainGoods = new Array();
                foreach (GuiResourcesInternal.Chain chain in page.Chain) {
                    chainGoods.push(flash.String.toString(chain.name));
                }
				@global.wareHouseChains.push(chainGoods);
            }

            // Einteilung in Warenkategorien
            foreach (GuiResourcesInternal.GoodsGroup goodsGroup in xml.GoodsGroups.GoodsGroup) {
                GoodsGroupInfo goodsGroupInfo = new GoodsGroupInfo();
                // tabId and each good's nameId are converted to int through their string form.
                goodsGroupInfo.tabId = @int(flash.String.toString(goodsGroup.tabId));
                goodsGroupInfo.name = flash.String.toString(goodsGroup.name);
                foreach (GuiResourcesInternal.GoodItem good in goodsGroup.GoodItem) {
                    goodsGroupInfo.addGood(@int(flash.String.toString(good.nameId)));
                }
                @global.goodsGroups.push(goodsGroupInfo);
            }

            // Anzuzeigende Güter im Lagerhaus
            foreach (GuiResourcesInternal.GoodItem item in xml.ResourceBar.GoodItem) {
                // the ui resource bar contains good nameids.
                @global.resourceBarGoods.push(@int(flash.String.toString(item.nameId)));
            }

            //Baumenü
            foreach (GuiResourcesInternal.BuildMenuPage menuPage in xml.buildmenu.page) {
                Vector<string> chains = new Vector<string>();

                foreach (GuiResourcesInternal.ProductionChain productionChain in menuPage.productionchain)
                {
                    chains.push(productionChain.toString());
                }
                @global.productionChainsOnPage[i] = chains;
                i++;
            }

            // level, type, buildingicon and minfields are null when absent from the XML, and each
            // is copied only if present; name defaults to an empty string.
            foreach (GuiResourcesInternal.Building building in xml.buildings.building) {
                string _name;
                _name = flash.String.toString(building.name);

                BuildingGVO _building =  new BuildingGVO(_name);
                GuiResourcesInternal.Output output = building.output;
                string level = building.level;
                string buildingIcon = building.buildingicon;
                string minFields = building.minfields;
                string type = building.type;
                foreach (GuiResourcesInternal.Input input in building.input)
				{
                    _building.input.push(input.toString());
                }

                // Only buildings with an output element are indexed in buildingsByResource.
                if (output != null)
                {
                    _building.output = output.toString();
                    addBuildingByOutputResource(_building);
                }
                // Only buildings with a level are indexed in buildingsByLevel, using the level
                // string as the key.
                if (level != null)
                {
                    _building.level = flash.String.toString(level);
                    addBuildingByLevel(_building);
                }
                if (minFields != null)
				{
                    _building.minimumFields = @int(minFields);
                }
                if (buildingIcon != null)
                {
                    _building.buildingIcon = flash.String.toString(buildingIcon);
                }
                if (type != null)
                {
                    _building.type = flash.String.toString(type);
                }
                // Keyed by name, so a duplicate name replaces the earlier entry here while both
                // entries stay in the resource and level lists.
                @global.buildingsByName[_building.name] = _building;
            }
            // Runs after every building is registered, because it walks buildingsByName.
            updateBuildingCosts();
        }

        /// <summary>
        /// Adds 60 progress points, then loads the file as text with dispatcherGfxSettingsText as
        /// the parser and _completeFunction passed to the loader.
        /// </summary>
        public static void parseGfxSettings(string _fileName, Function _completeFunction) {
            InitZone.increasePercentFromLoadingScreen(60);
            CustomXML xml = new CustomXML();
            
            UnityEngine.Debug.Log("Load gfxSettings with WWW Request");
            xml.LoadFileAsWWWText(_fileName, new Function(dispatcherGfxSettingsText), _completeFunction, false, false);
        }

        /// <summary>
        /// The game settings file holds the GameSettingsVO's stream; reading it fills the
        /// definitions (GameSettingsVO's static tables).
        /// </summary>
        public static void parseGameSettings(string _fileName, Function _completeFunction) {
            // Polls until the request is done. On error it shows an IO error and returns without
            // calling _completeFunction. Otherwise it decodes the AMF3 bytes into the
            // GameSettingsVO tables and then calls _completeFunction with null.
            UnityEngine.WWW www = new UnityEngine.WWW(_fileName);
            RalroTix.E.execAfterFailingPredicate(() => !www.isDone, () => {
                if (www.error != null) {
                    ErrorMessages.showIOErrorMessage("Parse.parseGameSettings: " + www.url + " " + www.error);
                    return;
                }
                new GameSettingsVO().readExternal(new FluorineFx.AMF3.AMF3Reader(new System.IO.MemoryStream(www.bytes)));
                _completeFunction(null);
            });
        }

        public static void parseGuiResources(Function _completeFunction) {
            CustomXML xml = new CustomXML();
            
            UnityEngine.Debug.Log("Load GuiResources with WWW Request");
			// Appends a random antiCache query value so each request uses a different URL.
			xml.LoadFileAsWWWText(FilenameUtil.findHashMapping(GfxResource.gfxFolder() + "gui_resources.xml") + "?antiCache=" + Math.random(), new Function(dispatcherGuiResourcesText), _completeFunction, false, false);
        }

        /// <summary>
        /// Configures the groups for game mode; the landscape, street and building groups get a
        /// null gfx node.
        /// </summary>
        public static void initGuiGroupsForGame() {
            CustomPreloader.GAME_STATE = "game";

            @global.guiIconGroup.setGameXML("GuiIcons");
            @global.settlerGroup.setGameXML("Settlers");
            @global.animalGroup.setGameXML("Animals");
            @global.effectGroup.setGameXML("Effects");
            @global.landscapeGroup.setGameAndGfxXML("Landscapes", null);
            @global.streetGroup.setGameAndGfxXML("Streets", null);
            @global.buildingGroup.setGameAndGfxXML("Buildings", null);
        }

        /// <summary>
        /// Costs come from the building definition with the same name, giving build costs and
        /// upkeep. If there is none, they come from a street definition with non-null costs, giving
        /// build costs only. If neither exists, the BuildingGVO's costs are left untouched.
        /// </summary>
        private static void updateBuildingCosts() {
            BuildingGVO info = null;
            BuildingDefinitionVO defVO = null;
            StreetDefinitionVO stDefVO = null;

            ValuesEnumerator<object> enumerator = flash.Object.GetForEachEnumerator(@global.buildingsByName);
            while (flash.Object.GetValueFromEnumerator(ref enumerator, ref info))
            {
                defVO = GameSettingsVO.getBuildingDefinitionVO(info.name);

                if (defVO != null)
                {
                    info.buildCosts = CostUtil.toArrayCollection(defVO.buildCosts.list);
                    info.upkeepCosts = defVO.upkeep;
                } else {
                    stDefVO = GameSettingsVO.getStreetDefinitionForName(info.name);

                    if (@bool(stDefVO) && stDefVO.costs != null)
                    {
                        info.buildCosts = CostUtil.toArrayCollection(stDefVO.costs.list);
                    }
                }
            }
        }

        /// <summary>
        /// Appends the building to the list for its output resource, creating that list for the
        /// first such building; for example, two buildings with output "wood" share one list.
        /// </summary>
        private static void addBuildingByOutputResource(BuildingGVO  buildingInfo) {
            Vector<BuildingGVO> buildings = null;
            buildings = @global.buildingsByResource[buildingInfo.output] as Vector<BuildingGVO>;
            if (buildings == null) {
                buildings = new Vector<BuildingGVO>();
                @global.buildingsByResource[buildingInfo.output] = buildings;
            }

            buildings.push(buildingInfo);
        }

        /// <summary>
        /// Uses the same lazy list creation as addBuildingByOutputResource, keyed by the level
        /// string.
        /// </summary>
        private static void addBuildingByLevel(BuildingGVO buildingInfo) {
            Vector<BuildingGVO> vec = null;
            vec = @global.buildingsByLevel[buildingInfo.level] as Vector<BuildingGVO>;
            if (vec == null) {
                vec = new Vector<BuildingGVO>();
                @global.buildingsByLevel[buildingInfo.level] = vec;
            }

            vec.push(buildingInfo);
        }

        /// <summary>
        /// Clears the target vector, then appends each comma-separated entry in order; "a,b,c"
        /// yields ["a","b","c"].
        /// </summary>
        public static void convertStringListToVector(string _stringList, Vector<string>  _strlist_vector) {
            Array array = null;
            string entry = null;

            _strlist_vector.Length = 0;

            array = flash.String.split(_stringList, ",");
            List<object>.Enumerator enumerator = flash.Object.GetForEachEnumerator(array);
            while (flash.Object.GetValueFromEnumerator(ref enumerator, ref entry)) {
                _strlist_vector.push(entry);
            }
        }

        /// <summary>
        /// Reads "x,y" into _pos: "3,7" sets x = 3 and y = 7. Only the first two fields are used.
        /// </summary>
        public static void parseXY(string _string, ref PosInt  _pos) {
            Array events = null;

            events = flash.String.split(_string, ",");
            _pos.x = parseInt(events[0]);
            _pos.y = parseInt(events[1]);

        }

        /// <summary>
        /// Case-insensitive match on "true": "TRUE" gives true, and any other text such as "1" or
        /// "yes" gives false.
        /// </summary>
        public static bool parseBoolean(string _string) {
            if (flash.String.toLowerCase(_string) == "true") {
                return true;
            }else {
                return false;
            }
        }

        private static void securityErrorHandler(SecurityErrorEvent _event) {
            ErrorMessages.showErrorMessage("securityErrorHandler: " + _event);
        }

        private static void ioErrorHandler(IOErrorEvent _event) {
            ErrorMessages.showErrorMessage("ioErrorHandler: " + _event);
        }
    }
}
