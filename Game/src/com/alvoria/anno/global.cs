/*
 * Holds process-wide static state for the game client: fixed street-grid and zoom constants,
 * screen metrics, lookup tables filled from settings data, and one GOGroup per kind of drawn
 * object. The static constructor creates the named groups before any member is used. initGroups
 * then runs init on every group, and createContainers gives eleven of them a library path. reset
 * empties the groups and lookup tables and drops the ui reference, readying the class for a fresh
 * load. Several getters read through ui and depend on it being set.
 */
namespace com.alvoria.anno
{
    using System;
    using com.alvoria.anno.clientlogic;
    using com.alvoria.anno.go;
    using com.alvoria.anno.go.sets;
    using com.alvoria.anno.nlib;
    using flash;
    using flash.utils;
    using RalroTix;
    
    
    public class global : flash.Object
    {
        
        public const int streetGridX = 74;
        
        public const int streetGridY = 42;
        
        public const double streetGridXFloat = 74;
        
        public const double streetGridYFloat = 42;
        
        /// <summary>
        /// Each half value is the whole value divided by two: 74 / 2 = 37 and 42 / 2 = 21. The
        /// Float variants repeat the same numbers as doubles, so arithmetic that uses them stays in
        /// floating point instead of integer division.
        /// </summary>
        public const int streetGridXHalf = 37;
        
        public const int streetGridYHalf = 21;
        
        public const double streetGridXHalfFloat = 37;
        
        public const double streetGridYHalfFloat = 21;
        
        public const double editorMinZoom = 80;
        
        public const double editorMiddleZoom = 500;
        
        public const double editorMaxZoom = 1000;
        
        public const int editorDefaultZoom = 500;
        
        public const int editorZoomSpeed = 50;
        
        public const bool editorSmoothZoom = false;
        
        public const int cloudLayerStart = 250;
        
        public const int scrollSpeed = 50;

        /// <summary>
        /// Keyed by int with a vector of strings per key; created in the static constructor and
        /// emptied by reset along with the other lookup tables.
        /// </summary>
        public static System.Collections.Generic.Dictionary<int, Vector<string>> productionChainsOnPage;
        
        public static bool CHEAT_KEYS = true;
        
        public static int screenWidth;
        
        public static int screenHeight;
        
        public static int screenWidthHalf;
        
        public static int screenHeightHalf;
        
        public static string defaultGosetBuffTwinkleName;
        
        public static string defaultGosetFriendBuffTwinkleName;
        
        /// <summary>
        /// Starts as null rather than as an empty vector, so code reading it must allow for null.
        /// </summary>
        public static Vector<string> autoScrollToBuildingAtZoneStartList = null;
        
        public static flash.Object additionalBuildingParameters = new flash.Object();
        
        public static flash.Object additionalIslandParameters = new flash.Object();
        
        public static readonly GOGroup guiIconGroup;
        
        public static readonly GOGroup backgroundGroup;
        
        public static readonly GOGroup streetGroup;
        
        public static readonly GOGroup buildingGroup;
        
        public static readonly GOGroup shipGroup;
        
        public static readonly GOGroup landscapeGroup;
        
        public static readonly GOGroup settlerGroup;
        
        public static readonly GOGroup animalGroup;
        
        public static readonly GOGroup effectGroup;
        
        public static readonly GOGroup mapCursorGroup;
        
        public static readonly GOGroup mapOverlayGroup;
        
        /// <summary>
        /// Unlike the other groups, this field is not readonly and is created by its initializer.
        /// It is included in getAllGOGroups, so initGroups and reset reach it, but createContainers
        /// gives it no container.
        /// </summary>
        public static GOGroup dynamicGroup = new GOGroup();
        
        public static readonly Vector<GOSet> goSet_vector = new Vector<GOSet>();
        
        public static string gameSettingsFilename = "game_settings.xml";
        
        public static int returnRate;
        
        public static CustomXML gameSettingsRootXML = new CustomXML();
        
        public static CustomXML gfxSettingsRootXML = new CustomXML();
        
        public static Vector<string> visibleResources_vector = new Vector<string>();
        
        public static Dictionary buildingsByResource = new Dictionary();
        
        public static Dictionary buildingsByLevel = new Dictionary();
        
        public static Dictionary buildingsByName = new Dictionary();
        
        public static Vector<GoodsGroupInfo> goodsGroups = new Vector<GoodsGroupInfo>();
        
        public static Vector<int> resourceBarGoods = new Vector<int>();
        
        public static flash.Array wareHouseChains = new flash.Array();
        
        private static Dictionary infoPanelsByBuildingName = new Dictionary();
        
        /// <summary>
        /// Starts at 200 rather than at editorMinZoom (80), while the middle, max, default, speed
        /// and smooth settings start from their editor constants.
        /// </summary>
        public static double minZoom = 200;
        
        public static double middleZoom = editorMiddleZoom;
        
        public static double maxZoom = editorMaxZoom;
        
        public static int defaultZoom = editorDefaultZoom;
        
        public static int zoomSpeed = editorZoomSpeed;
        
        public static bool smoothZoom = editorSmoothZoom;
        
        public static MicroDataSampler mUpdateSamples = null;
        
        public static int animalsEveryIsoGrid;
        
        public static int pedestriansEveryIsoGrid;
        
        public static com.alvoria.anno.map.GeneralInterface ui = null;
        
        public static double uiScale = 1;
        
        /// <summary>
        /// Assigning the readonly groups here means every group reference is non-null before any
        /// static member, including initGroups, is used.
        /// </summary>
        static global()
        {
            productionChainsOnPage = new System.Collections.Generic.Dictionary<int, Vector<string>>();

            guiIconGroup = new GOGroup();
            backgroundGroup = new GOGroup();
            streetGroup = new GOGroup();
            buildingGroup = new GOGroup();
            shipGroup = new GOGroup();
            landscapeGroup = new GOGroup();
            settlerGroup = new GOGroup();
            animalGroup = new GOGroup();
            effectGroup = new GOGroup();
            mapCursorGroup = new GOGroup();
            mapOverlayGroup = new GOGroup();
        }

        public static void initGroups()
        {
            // Passes the twelve groups from getAllGOGroups with a callback that calls init on a
            // group.
            RalroTix.F.applyToAll<GOGroup>(getAllGOGroups(), (group) =>
            {
                group.init();
            });
        }

        /// <summary>
        /// Every named group gets a container except dynamicGroup. The fourth argument is true for
        /// buildings, landscape, map overlay, cursor, settlers and animals, and false for the rest.
        /// </summary>
        public static void createContainers()
        {
            buildingGroup.createContainer("building_lib/", null, null, true, false);
            landscapeGroup.createContainer("landscape_lib/", null, null, true, false);
            backgroundGroup.createContainer("background_lib/", null, null, false, false);
            streetGroup.createContainer("street_lib/", null, null, false, false);
            mapOverlayGroup.createContainer("mapoverlay_lib/", null, null, true, false);
            mapCursorGroup.createContainer("cursor_lib/", null, null, true, false);
            guiIconGroup.createContainer("guiicon_lib/", null, null, false, false);
            shipGroup.createContainer("ship_lib/", null, null, false, false);
            settlerGroup.createContainer("settler_lib/", null, null, true, false);
            animalGroup.createContainer("animal_lib/", null, null, true, false);
            effectGroup.createContainer("effect_lib/", null, null, false, false);
        }
        
        public static void reset()
        {
            RalroTix.F.applyToAll<GOGroup>(getAllGOGroups(), delegate(GOGroup group)
            {
                group.reset();
            });
            // Only the game-object state and lookup tables are emptied. gameSettingsRootXML,
            // visibleResources_vector and resourceBarGoods keep their contents, and
            // gfxSettingsRootXML is replaced with a new object instead of being cleared.
            goSet_vector.clear();
            gfxSettingsRootXML = new CustomXML();
            buildingsByResource.clear();
            buildingsByLevel.clear();
            buildingsByName.clear();
            productionChainsOnPage.Clear();
            goodsGroups.clear();
            wareHouseChains.Clear();
            infoPanelsByBuildingName.clear();
            // If ui is null, the call to clearLevel throws and the catch swallows it, so reset
            // also completes when no UI exists. If clearLevel or ui.reset throws, ui is not set to
            // null.
            try
            {
                ui.clearLevel();
                ui.reset();
                ui = null;
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// A new array is built on each call, so callers cannot change the stored group list
        /// through it. It holds all twelve groups, dynamicGroup among them.
        /// </summary>
        private static GOGroup[] getAllGOGroups()
        {
            return new GOGroup[] {
                    guiIconGroup,
                    shipGroup,
                    settlerGroup,
                    animalGroup,
                    effectGroup,
                    dynamicGroup,
                    buildingGroup,
                    landscapeGroup,
                    backgroundGroup,
                    streetGroup,
                    mapOverlayGroup,
                    mapCursorGroup};
        }

        /// <summary>
        /// Any exception, such as ui or mPlayerVO being null, yields the placeholder "???" instead
        /// of propagating.
        /// </summary>
        public static string getPlayerName()
        {
            try
            {
                return ui.mPlayerVO.name;
            }
            catch (Exception)
            {
                return "???";
            }
        }
        
        /// <summary>
        /// Reads the value stored by registerInfoPanel for this building name and converts it with
        /// flash.Object.@string.
        /// </summary>
        public static string getInfoPanelName(string buildingName)
        {
            return flash.Object.@string(infoPanelsByBuildingName[buildingName]);
        }
        
        /// <summary>
        /// Has no guard, so calling this while ui is null, for example after reset, throws.
        /// </summary>
        public static string getRemoteServiceURL()
        {
			return ui.mClientMessages.mLastResultServerName;
        }

        /// <summary>
        /// A second registration for the same building name overwrites the first. reset empties the
        /// whole map.
        /// </summary>
        public static void registerInfoPanel(string buildingName, string infoPanelName)
        {
            infoPanelsByBuildingName[buildingName] = infoPanelName;
        }
    }
}
