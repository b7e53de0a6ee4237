using com.alvoria.anno.clientlogic;
using com.alvoria.anno.go;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.util;

namespace AOT.Gui
{
    /// <summary>
    /// Names of the icon prefabs for buildings and items. A building's icon is its definition's
    /// icon identifier in lower case with underscores ("LumberCamp" gives "lumber_camp").
    /// </summary>
    public static class IconFinder
    {
        private const string BUILD_BUILDING = "BuildBuilding";

        /// <summary>
        /// Null when the building has no name or its definition is not known (yet).
        /// </summary>
        public static string getIconNameByBuilding(Building building)
        {
            return building == null ? null : getIconNameByBuildingName(building.getMetaName());
        }

        public static string getIconNameByBuildingName(string buildingName)
        {
            if (string.IsNullOrEmpty(buildingName))
            {
                return null;
            }
            BuildingGVO description = com.alvoria.anno.@global.buildingsByName[buildingName] as BuildingGVO;
            if (description == null || string.IsNullOrEmpty(description.iconIdentifier))
            {
                return null;
            }
            return StringUtil.camelCaseToLowerCase(description.iconIdentifier);
        }

        /// <summary>
        /// An item that builds a building ("BuildBuilding:LumberCamp:1:1") shows that building's
        /// icon, or null when the building is unknown. Every other item shows its own icon, see
        /// ItemGVO.iconName.
        /// </summary>
        public static string getIconFromItemGVO(ItemGVO item)
        {
            if (item == null)
            {
                return null;
            }
            if (isBuildBuilding(item))
            {
                string content = item.content ?? "";
                string[] parts = content.Split(':');
                string buildingName = parts[0] == BUILD_BUILDING ? (parts.Length > 1 ? parts[1] : null) : parts[0];
                return getIconNameByBuildingName(buildingName);
            }
            return item.iconName();
        }

        private static bool isBuildBuilding(ItemGVO item)
        {
            return item.name == BUILD_BUILDING || (item.content != null && item.content.StartsWith(BUILD_BUILDING + ":"));
        }
    }
}
