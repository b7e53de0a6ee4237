/*
 * Startup state that loads the game zone. enter hooks navigation to a URL and starts
 * InitZone.Init. When that completes, it sets up global groups and containers, loads game object
 * set data and signals SUCCESS. A navigation while the state is active resets the zone, connection
 * and heartbeat message state, then runs the zone load again. exit removes the hook. The static
 * parse helpers read the game and gfx XML from Resources into global groups and the building and
 * street tables.
 */
using System;

using PureMVC.Patterns;
using PureMVC.Interfaces;

using UnityEngine;
using RalroTix.FSM;

using com.alvoria.anno;
using com.alvoria.anno.go;
using com.alvoria.anno.go.sets;
using com.alvoria.anno.nlib;

using com.alvoria.anno.building;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.cost;
using com.alvoria.anno.street;
using com.alvoria.anno.serverstate;

namespace AOT.Commands
{
    public class InitializeGameData : GcState, IState
    {
        private IFSM mFsm;

        public string name() { return "InitializeGameData"; }

        public void enter(IFSM fsm, object obj)
        {
            mFsm = fsm;
			// Subscribed before the zone load starts, so a navigation during loading triggers a
			// reset.
			flash.Object.onNavigateToURL += resetAndInitZone;
			initZone();
        }

		/// <summary>
		/// Unsubscribes so that navigation after this state does not reload the zone.
		/// </summary>
		public override void exit() {
			flash.Object.onNavigateToURL -= resetAndInitZone;
			base.exit();
		}

		/// <summary>
		/// The three resets run before initZone, so the new load starts from cleared state.
		/// </summary>
		void resetAndInitZone() {
			InitZone.reset();
			ConnectionManager.reset();
			BigBrotherMessage.reset();
			initZone();
		}
		
		void initZone() {
			InitZone.Init(initializationDone);
		}

		/// <summary>
		/// Callback from InitZone.Init; the event argument is ignored.
		/// </summary>
		private void initializationDone(flash.events.Event unused)
		{
			@global.initGroups();
			@global.createContainers();

			GOSetManager.LoadGOSetData();
			
			mFsm.signal(TransitionSignal.SUCCESS);
		}

		/// <summary>
		/// Reads xml/game_settings; groups, buildings and streets all come from its GameObjects
		/// node.
		/// </summary>
		static void parseGameSettings()
		{
			CustomXML node = loadCustomXML("xml/game_settings");
			CustomXML gameObjects = node.moveToSubNode("GameObjects");
			setupGameGroups(gameObjects);
			setupBuildingDefinitions(gameObjects);
			setupStreetDefinitions(gameObjects);
		}

		static void setupGameGroups(CustomXML node) {
			setGameAndGfxXML(@global.buildingGroup, "Buildings", node);
			setGameAndGfxXML(@global.landscapeGroup, "Landscapes", node);
			setGameAndGfxXML(@global.streetGroup, "Streets", node);
		}

		static void setupBuildingDefinitions(CustomXML node)
		{
			// One definition per child of the Buildings node.
			foreach (CustomXML buildingNode in node.moveToSubNode("Buildings").createChildrenArray())
			{
				BuildingDefinitionVO vo = makeBuildingDefinitionVO(buildingNode);
				GameSettingsVO.setBuildingDefinition(vo);
			}
		}

		static BuildingDefinitionVO makeBuildingDefinitionVO(CustomXML buildingXML) {
			// Only id and name come from the XML; build costs start as an empty CostContainerVO.
			return new BuildingDefinitionVO() {
				id = buildingXML.getAttributeInt("id"),
				name = buildingXML.getAttributeString("name"),
				buildCosts = new CostContainerVO()
			};
		}
			
		static void setupStreetDefinitions(CustomXML node)
		{
			foreach (CustomXML streetNode in node.moveToSubNode("Streets").createChildrenArray())
			{
				StreetDefinitionVO vo = makeStreetDefinitionVO(streetNode);
				// Keyed by the street's id attribute.
				GameSettingsVO.map_StreetLevel_StreetDefinition[vo.id] = vo;
			}
		}
			
		static StreetDefinitionVO makeStreetDefinitionVO(CustomXML streetXML) {
			return new StreetDefinitionVO() {
				name = streetXML.getAttributeString("name"),
				id = streetXML.getAttributeInt("id")
			};
		}

		static void parseGfxSettings() {
			CustomXML node = loadCustomXML("xml/gfx_settings");
			// The whole gfx root is kept globally before its GameObjects node is read.
			@global.gfxSettingsRootXML = node;

			setupGfxGroups(node.moveToSubNode("GameObjects"));
		}
		
		static void setupGfxGroups(CustomXML node) {
			setGameAndGfxXML(@global.backgroundGroup, "Backgrounds", node);
			setGfxXML(@global.mapOverlayGroup, "MapOverlays", node);
			setGfxXML(@global.mapCursorGroup, "MapCursors", node);
		}


		/// <summary>
		/// Passes both the section name and its subnode to the group.
		/// </summary>
		static void setGameAndGfxXML(GOGroup group, string name, CustomXML node) {
			group.setGameAndGfxXML(name, node.moveToSubNode(name));
		}

		static void setGfxXML(GOGroup group, string name, CustomXML node) {
			group.setGfxXML(name, node.moveToSubNode(name));
		}

		static CustomXML loadCustomXML(string filename) {
			// The file must exist under that Resources path as a TextAsset; otherwise
			// customXMLFile is null.
			TextAsset customXMLFile = Resources.Load(filename) as TextAsset;

			CustomXML node = new CustomXML();
			// The whole text asset is parsed into a new CustomXML node.
			node.setXMLString(customXMLFile.text);

			return node;
		}
	}

}
