/*
 * Loads advisor definitions from advisor_settings.xml into a static list and serves lookups by id.
 * parseAdvisorSettings starts the file load with xmlLoaded as its handler. Outside the editor
 * state, xmlLoaded builds one AdvisorDefinition per advisor from its attributes, position markers
 * and actions, then fires the dispatcher whether or not parsing succeeded. Helpers turn
 * comma-separated grid strings into lists of grid/blocking entries or into objects keyed by grid,
 * walking "from-to" ranges cell by cell. The static list persists until reset.
 */
using com.alvoria.anno.blocking;
using com.alvoria.anno.building;
using com.alvoria.anno.enums;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.go;
using com.alvoria.anno.map;
using com.alvoria.anno.nlib;
using com.alvoria.anno.preloader;
using com.alvoria.anno.street;

namespace com.alvoria.anno.advisor
{
	/// <summary>
	/// Holds only static state, so every caller shares the same definitions and dispatcher.
	/// </summary>
	public class AdvisorDefinitionManager : flash.Object
	{
		/// <summary>
		/// Its doAction is called at the end of every xmlLoaded run, including in the editor state
		/// and after a parse error.
		/// </summary>
		private static CustomDispatcher mDispatcherGuiResources = new CustomDispatcher();
		/// <summary>
		/// xmlLoaded only appends to this list, so loading twice without reset gives duplicate ids,
		/// and the lookup returns the first.
		/// </summary>
		private static flash.Vector<AdvisorDefinition> mAdvisorDefinition = new flash.Vector<AdvisorDefinition>();
		
		/// <summary>
		/// Swaps both statics for new empty instances, so definitions from an earlier load are gone
		/// before the next parse.
		/// </summary>
		public static void reset()
		{
			mDispatcherGuiResources = new CustomDispatcher();
			mAdvisorDefinition = new flash.Vector<AdvisorDefinition>();
		}
		
		/// <summary>
		/// Handler for the loaded advisor XML. The five locals above the parse keep their values
		/// across advisors and markers, so a marker that leaves them unset reuses whatever an
		/// earlier marker stored.
		/// </summary>
		private static void xmlLoaded(flash.events.Event _event)
		{
			BuildingDefinitionVO buildingDefinitionVO = null;
			string variantBlocking = null;
			string blocking = null;
			string definitionName = null;
			string advisorId = string.Empty;
			
			flash.net.URLLoader loader = _event.target as flash.net.URLLoader;
			
			// In the editor state nothing is parsed and the list stays as it was. Only the
			// dispatcher is fired.
			if (CustomPreloader.GAME_STATE != "editor") {
				// Any exception stops the whole parse. Advisors pushed before the failing one stay
				// in the list, and the failing advisor is never added.
				try {
					AdvisorSettings advisorSettings = AdvisorSettings.readFromXmlString(loader.text);
					
					// The ghost building grid is declared outside both loops, so its value carries
					// from one marker to the next.
					int ghostBuildingGrid = 0;
					
					foreach (AdvisorSettingsInternal.Advisors advisorsData in advisorSettings.Advisors)
					{
						foreach (AdvisorSettingsInternal.Advisor advisorData in advisorsData.Advisor)
						{
							AdvisorDefinition advisorDefinition		= new AdvisorDefinition();
							// The id is kept outside the loops so the error message can name the
							// advisor that was being parsed when parsing failed.
							advisorId = advisorData.id;
							
							advisorDefinition.mId = advisorId;
							
							// Each optional attribute only overwrites the default of
							// AdvisorDefinition when it is present. mText is the one field
							// assigned without a presence check.
							if (advisorData.hasOwnProperty("@groupID")) 					advisorDefinition.mGroupID 					= advisorData.groupID;
							if (advisorData.hasOwnProperty("@canBeMinimized")) 				advisorDefinition.mCanBeMinimized 			= Parse.parseBoolean(advisorData.canBeMinimized);
							if (advisorData.hasOwnProperty("@hasOkButton")) 				advisorDefinition.mHasOkButton 				= Parse.parseBoolean(advisorData.hasOkButton);
							if (advisorData.hasOwnProperty("@hasGotoButton")) 				advisorDefinition.mHasGotoButton 			= Parse.parseBoolean(advisorData.hasGotoButton);
							if (advisorData.hasOwnProperty("@hasCloseButton")) 				advisorDefinition.mHasCloseButton 			= Parse.parseBoolean(advisorData.hasCloseButton);
							if (advisorData.hasOwnProperty("@questGiver")) 					advisorDefinition.mQuestGiver 				= advisorData.questGiver;
							if (advisorData.hasOwnProperty("@imageFrontLeft")) 				advisorDefinition.mImageFrontLeft 			= advisorData.imageFrontLeft;
							if (advisorData.hasOwnProperty("@imageFrontRight")) 			advisorDefinition.mImageFrontRight 			= advisorData.imageFrontRight;
							if (advisorData.hasOwnProperty("@imageMiddleLeft")) 			advisorDefinition.imageMiddleLeft 			= advisorData.imageMiddleLeft;
							if (advisorData.hasOwnProperty("@imageMiddleRight")) 			advisorDefinition.mImageMiddleRight 		= advisorData.imageMiddleRight;
							if (advisorData.hasOwnProperty("@imageEndLeft")) 				advisorDefinition.mImageEndLeft 			= advisorData.imageEndLeft;
							if (advisorData.hasOwnProperty("@imageEndRight")) 				advisorDefinition.mImageEndRight 			= advisorData.imageEndRight;
							if (advisorData.hasOwnProperty("@advisorWindowPosition")) 		advisorDefinition.mAdvisorWindowPosition 	= flash.Object.@int(advisorData.advisorWindowPosition);
							advisorDefinition.mText = advisorData.text;
							if (advisorData.hasOwnProperty("@secondText")) 					advisorDefinition.mSecondText 				= advisorData.secondText;
							
							// Each MarkPosition becomes one AdvisorPositionDefinition, appended in
							// document order.
							foreach (AdvisorSettingsInternal.MarkPosition positionData in advisorData.MarkPosition)
							{	
								AdvisorPositionDefinition advisorPositionMarker = new AdvisorPositionDefinition();
								if (positionData.hasOwnProperty("@positionGrid")) 					advisorPositionMarker.positionGrid 					= flash.Object.@int(positionData.positionGrid);
								if (positionData.hasOwnProperty("@positionGuiElement")) 			advisorPositionMarker.positionGuiElement 			= positionData.positionGuiElement;
								if (positionData.hasOwnProperty("@positionScreen"))						{string positionScreen = positionData.positionScreen; 		advisorPositionMarker.positionScreen 				= new PosInt(0, 0); 		Parse.parseXY(positionScreen, ref advisorPositionMarker.positionScreen);}
								// Format is "grid,name" or "grid,name,suffix". For "500,house,2",
								// grid 500 and definition "house" give blocking "house_2". With
								// any other element count, definitionName and blocking keep their
								// earlier values.
								if (positionData.hasOwnProperty("@restrictGhostBuilding"))				
								{
									string restrictGhostBuilding = positionData.restrictGhostBuilding;
									flash.Array splitGhostBuilding = flash.String.split(restrictGhostBuilding, ",");
									ghostBuildingGrid = flash.Object.parseInt(splitGhostBuilding[0]);
									if (splitGhostBuilding.length == 2) {
										definitionName = splitGhostBuilding[1] as string;
										blocking = definitionName;
									} 
									else 
									if (splitGhostBuilding.length == 3) {
										definitionName = splitGhostBuilding[1] as string;
										blocking = definitionName + "_" + splitGhostBuilding[2];
									}
									advisorPositionMarker.restrictGhostBuildingGrid		= ghostBuildingGrid;
									advisorPositionMarker.restrictGhostBuilding			= blocking;
									advisorPositionMarker.restrictPlacingBuilding		= definitionName;
									// The resolved variant blocking name, not the raw one, is
									// paired with the grid in restrictPlacingGrid.
									buildingDefinitionVO								= GameSettingsVO.getBuildingDefinitionVO(definitionName);
									variantBlocking										= Building.getBlockingNameForVariantion(blocking, buildingDefinitionVO);
									advisorPositionMarker.restrictPlacingGrid			= new flash.Vector<flash.Object>();
									putGridAndBlockingInAnObject(ghostBuildingGrid, variantBlocking, advisorPositionMarker.restrictPlacingGrid);
								}
								// Format is "name,from-to". The range is parsed into start and end
								// grids, and the placing grid list is built from "1x1,from-to", so
								// the path between them is listed as 1x1 cells.
								if (positionData.hasOwnProperty("@restrictGhostStreet"))				
								{
									string restrictGhostStreet = positionData.restrictGhostStreet;
									flash.Array splitGhostStreet = flash.String.split(restrictGhostStreet, ",");
									advisorPositionMarker.restrictGhostStreet			= splitGhostStreet[0] as string;
									flash.Array splitGhostStreetStartEnd = flash.String.split(splitGhostStreet[1] as string, "-");
									advisorPositionMarker.restrictGhostStreetStartGrid	= flash.Object.parseInt(splitGhostStreetStartEnd[0]);
									advisorPositionMarker.restrictGhostStreetEndGrid	= flash.Object.parseInt(splitGhostStreetStartEnd[1]);
									advisorPositionMarker.restrictPlacingGrid			= new flash.Vector<flash.Object>();
									parseGridAndPositionFromStringAndPutThemInAnObject("1x1," + splitGhostStreet[1], advisorPositionMarker.restrictPlacingGrid);
								}
								// Uses the shared ghostBuildingGrid and blocking, as left by the
								// latest restrictGhostBuilding attribute on this or an earlier
								// marker.
								if (positionData.hasOwnProperty("@restrictPlacingBuilding")) 	{
									definitionName 								= positionData.restrictPlacingBuilding;
									advisorPositionMarker.restrictPlacingBuilding			= definitionName;
									buildingDefinitionVO							= GameSettingsVO.getBuildingDefinitionVO(definitionName);
									variantBlocking									= Building.getBlockingNameForVariantion(blocking, buildingDefinitionVO);
									advisorPositionMarker.restrictPlacingGrid		= new flash.Vector<flash.Object>();
									putGridAndBlockingInAnObject(ghostBuildingGrid, variantBlocking, advisorPositionMarker.restrictPlacingGrid);
								}
								if (positionData.hasOwnProperty("@restrictPlacingStreet"))   	{
									StreetDefinitionVO streetDefinitionVO = new StreetDefinitionVO();
									advisorPositionMarker.restrictPlacingStreet 	= positionData.restrictPlacingStreet;
									if (advisorPositionMarker.restrictPlacingStreet != string.Empty) {
										streetDefinitionVO = GameSettingsVO.getStreetDefinitionForName(advisorPositionMarker.restrictPlacingStreet);
									}
								}
								// restrictGhostBuilding, restrictGhostStreet,
								// restrictPlacingBuilding and this attribute each replace
								// restrictPlacingGrid with a new vector. When several are present,
								// the one handled last wins, and this one is handled last.
								if (positionData.hasOwnProperty("@restrictPlacingGrid")) 		{
									advisorPositionMarker.restrictPlacingGrid = new flash.Vector<flash.Object>();
									string restrictPlacingGrid = positionData.restrictPlacingGrid;
									parseGridAndPositionFromStringAndPutThemInAnObject(restrictPlacingGrid, advisorPositionMarker.restrictPlacingGrid);
								}
								
								// Click positions belong to the advisor, not the marker. The
								// object is created on first use, so every marker adds its grids
								// to the same set.
								if (positionData.hasOwnProperty("@allowedClickPositions")) 	
								{
									if (advisorDefinition.mAllowedClickPositions == null) {
										advisorDefinition.mAllowedClickPositions = new flash.Object();
									}
									string allowedClickPositions = positionData.allowedClickPositions;
									parseGridAndPositionFromStringAndPutThemInAnGridObject(allowedClickPositions, advisorDefinition.mAllowedClickPositions);
								}

								if (positionData.hasOwnProperty("@align")) 						advisorPositionMarker.align 						= ADVISOR_ALIGN.parse(positionData.align); 
								if (positionData.hasOwnProperty("@offset")) 					{string offset = positionData.offset; 		advisorPositionMarker.offset 						= new PosInt(0, 0); 		Parse.parseXY(offset, ref advisorPositionMarker.offset);}
								// visual is read only when the marker has a grid, a GUI element or
								// a screen position. Otherwise the attribute is ignored.
								if (advisorPositionMarker.positionGrid != 0 || advisorPositionMarker.positionGuiElement != null || advisorPositionMarker.positionScreen.isSet) {
									if (positionData.hasOwnProperty("@visual")) 				advisorPositionMarker.visual 						= ADVISOR_ARROW_VISUAL.parse(positionData.visual); 
								}
								if (positionData.hasOwnProperty("@ignoreGoto")) 				advisorPositionMarker.ignoreGoto 					= TRUE_FALSE.parse(positionData.ignoreGoto);
								advisorDefinition.mAdvisorPositionDefinition.push(advisorPositionMarker);
							}

							foreach (AdvisorSettingsInternal.Action actionData in advisorData.Action)
							{	
								ActionAdvisorDefinition advisorActionDefinition	= new ActionAdvisorDefinition();
								
								// An action string not listed below leaves type at its default
								// value.
								switch (actionData.action)
								{
									case "streetStartPositionSet": 			advisorActionDefinition.type = ActionAdvisorDefinition.TYPE_STREET_START_POSITION_SET; 		break;
									case "streetEndPositionSet": 			advisorActionDefinition.type = ActionAdvisorDefinition.TYPE_STREET_END_POSITION_SET; 			break;
									case "streetPlacementCanceled": 		advisorActionDefinition.type = ActionAdvisorDefinition.TYPE_STREET_PLACEMENT_CANCELED; 		break;
									case "streetStartPositionCanceled": 	advisorActionDefinition.type = ActionAdvisorDefinition.TYPE_STREET_START_POSITION_CANCELED; 	break;
									case "buildingPlaced": 					advisorActionDefinition.type = ActionAdvisorDefinition.TYPE_BUILDING_PLACED; 					break;
									case "buildingPlacementCanceled": 		advisorActionDefinition.type = ActionAdvisorDefinition.TYPE_BUILDING_PLACEMENT_CANCELED; 		break;
									case "advisorGotoButtonClicked":		advisorActionDefinition.type = ActionAdvisorDefinition.TYPE_ADVISOR_GOTO_BUTTON_CLICKED; 		break;
								}
								
								if (actionData.hasOwnProperty("@conditionBlocked")) 			
								{
									advisorActionDefinition.conditionBlocked = new flash.Vector<flash.Object>();
									string conditionBlocked = actionData.conditionBlocked;
									parseGridAndPositionFromStringAndPutThemInAnObject(conditionBlocked, advisorActionDefinition.conditionBlocked);
								}
								if (actionData.hasOwnProperty("@startAdvisor")) 				advisorActionDefinition.startAdvisor				= actionData.startAdvisor;
								if (actionData.hasOwnProperty("@stopHighlighting")) 			advisorActionDefinition.stopHighlighting				= actionData.stopHighlighting;
								if (actionData.hasOwnProperty("@resetCursorMode")) 				advisorActionDefinition.resetCursorMode					= true;
								if (actionData.hasOwnProperty("@deactivateMapElements")) 		advisorActionDefinition.deactivateMapElements		= actionData.deactivateMapElements;
								// An empty attribute stores one fixed key. Otherwise each
								// comma-separated GUI name becomes a key set to true.
								if (actionData.hasOwnProperty("@allowToClickOnUIElement"))		{
									string allowToClickOnUIElement 							= actionData.allowToClickOnUIElement;
									if (allowToClickOnUIElement == string.Empty) 
										{advisorActionDefinition.allowToClickOnUIElement = new flash.Object(); advisorActionDefinition.allowToClickOnUIElement["<>"] = true;}
									else														{
										flash.Array splitToClick 									= flash.String.split(allowToClickOnUIElement, ",");
										advisorActionDefinition.allowToClickOnUIElement = new flash.Object();	
										
										foreach (string guiName in splitToClick) {
											advisorActionDefinition.allowToClickOnUIElement[guiName] = true;
										}
									}
								}
								advisorDefinition.mActionAdvisorDefinition.push(advisorActionDefinition);
							}
							
							mAdvisorDefinition.push(advisorDefinition);
						}
					}
				} catch (System.Exception ex) {
					// advisorId names the advisor being parsed when the exception was thrown, or
					// is empty if parsing failed before the first advisor.
					ErrorMessages.showErrorMessage("Error parsing advisor_settings.xml: " + ex + " in Advisor: " + advisorId);
				} 
			}
			mDispatcherGuiResources.doAction();
		}
		
		/// <summary>
		/// The file path goes through the hash mapping before loading. _completeFunction is handed
		/// to the loader together with xmlLoaded.
		/// </summary>
		public static void parseAdvisorSettings(flash.Function _completeFunction)
		{
			CustomXML xml = new CustomXML();
			xml.LoadFileAsWWWText(FilenameUtil.findHashMapping(GfxResource.gfxFolder() + "advisor_settings.xml"), new flash.Function(xmlLoaded), _completeFunction, false, false);
		}
		
		/// <summary>
		/// Tokens are read left to right. A token containing 'x' such as "2x2" becomes the blocking
		/// for later plain grid numbers, and each plain number appends one {grid, blocking} entry.
		/// Grids before any size token get the initial blocking value.
		/// </summary>
		private static void parseGridAndPositionFromStringAndPutThemInAnObject(string _str, flash.Vector<flash.Object> _list)
		{
			int grid;
			flash.Array blockingGrids			= flash.String.split(_str, ",");
			string blocking 					= flash.Object.@string(null);
			
			foreach (string s in blockingGrids)
			{
				// A "from-to" token appends from, then walks toward to. Each step checks the eight
				// neighbours of the current grid and appends the one closer to to than the best
				// distance so far. The walk stops on reaching to or after 32 steps.
				if (s.IndexOf('-') != -1)
				{
					flash.Array splitRange = flash.String.split(s, "-");
					int from = Misc.ParseInt(splitRange[0]);
					int to = Misc.ParseInt(splitRange[1]);
					// currDist is not reset between steps. If no neighbour beats the best
					// distance, currStreetPos is unchanged and the same grid is appended again.
					int currDist = int.MaxValue;
					int currStreetPos = 0;
					grid = from;
					_list.push(new flash.AssociativeArray { flash.Object.MakePair("grid", grid), flash.Object.MakePair("blocking", "1x1") });
					for (int step = 0; step < 32; ++step)
					{
						for (int dir = 0; dir < 8; ++dir)
						{
							int neighbourPos = Calculations.moveStreetGridToDir8(grid, dir);
							int dist = Calculations.getGridDistance(neighbourPos, to);
							if (dist < currDist)
							{
								currDist = dist;
								currStreetPos = neighbourPos;
							}
						}
						_list.push(new flash.AssociativeArray { flash.Object.MakePair("grid", currStreetPos), flash.Object.MakePair("blocking", "1x1") });
						grid = currStreetPos;
						if (currStreetPos == to) {
							break;
						}
					}
				}
				if (s.IndexOf('x') != -1) {
					blocking = s;
				} else {
					grid = flash.Object.parseInt(s);
					_list.push(new flash.AssociativeArray { flash.Object.MakePair("grid", grid), flash.Object.MakePair("blocking", blocking) });
				}
			}
		}

		/// <summary>
		/// Uses the same token rules as parseGridAndPositionFromStringAndPutThemInAnObject, but
		/// marks grids as true keys in _grids instead of appending entries. Repeated grids are
		/// therefore stored only once.
		/// </summary>
		private static void parseGridAndPositionFromStringAndPutThemInAnGridObject(string _str, flash.Object _grids)
		{
			int grid;
			flash.Array blockingGrids			= flash.String.split(_str, ",");
			string blocking 					= flash.Object.@string(null);
			
			foreach (string s in blockingGrids)
			{
				if (s.IndexOf('-') != -1)
				{
					flash.Array splitRange = flash.String.split(s, "-");
					int from = Misc.ParseInt(splitRange[0]);
					int to = Misc.ParseInt(splitRange[1]);
					int currDist = int.MaxValue;
					int currStreetPos = 0;
					grid = from;
					putBlockingInGridsObject(grid, "1x1", _grids);
					for (int step = 0; step < 32; ++step)
					{
						for (int dir = 0; dir < 8; ++dir)
						{
							int neighbourPos = Calculations.moveStreetGridToDir8(grid, dir);
							int dist = Calculations.getGridDistance(neighbourPos, to);
							if (dist < currDist)
							{
								currDist = dist;
								currStreetPos = neighbourPos;
							}
						}
						putBlockingInGridsObject(currStreetPos, "1x1", _grids);
						grid = currStreetPos;
						if (currStreetPos == to) {
							break;
						}
					}
				}
				if (s.IndexOf('x') != -1) {
					blocking = s;
				} else {
					grid = flash.Object.parseInt(s);
					putBlockingInGridsObject(grid, blocking, _grids);
				}
			}
		}
		
		/// <summary>
		/// A "1x1" blocking marks _grid directly. If the name resolves to a blocking definition,
		/// every block's offset, which depends on _grid &gt;&gt; 7, is added to _grid and that cell
		/// is marked too. An unknown name marks nothing.
		/// </summary>
		private static void putBlockingInGridsObject(int _grid, string _blocking, flash.Object _grids)
		{
			if (_blocking == "1x1") {
				_grids[_grid] = true;
			}
			BlockingDefinitionVO blockingDefVO = BuildingDefinitionVO.getBlockingDefinitionFromName(_blocking);
			if (blockingDefVO != null)
			{
				// The optimized blocking is computed before its blocks are read.
				Blocking.calculateOptimizedGridBlocking(blockingDefVO);
				foreach (BlockVO block in blockingDefVO.blocks) {
					int pos = _grid + block.getEvenUnevenGridIDX(_grid >> 7);
					_grids[pos] = true;
				}
			}
		}

		/// <summary>
		/// Appends a single {grid, blocking} entry without expanding the blocking into cells.
		/// </summary>
		private static void putGridAndBlockingInAnObject(int _grid, string _blocking, flash.Vector<flash.Object> _list)
		{
			_list.push(new flash.AssociativeArray { flash.Object.MakePair("grid", _grid), flash.Object.MakePair("blocking", _blocking) });	
		}

		/// <summary>
		/// Linear search in load order. Returns null when the id is missing or nothing has been
		/// loaded yet.
		/// </summary>
		public static AdvisorDefinition getAdvisorDefinitionFromAdvisorID(string _id)
		{
			foreach (AdvisorDefinition advisorDefinition in mAdvisorDefinition) {
				if (advisorDefinition.mId == _id) {
					return advisorDefinition;
				}
			}
			return null;
		}
	}
}
