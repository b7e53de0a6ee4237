/// <summary>
/// Holds island, state and slot enums, and three arrays of icon prefabs, sprite names and text IDs,
/// each indexed by (int)IslandSize.
/// </summary>
public class IslandScreenDefines
{
    public enum IslandSize
    {
        SMALL,
        MEDIUM,
        LARGE,
        HUGE
    }

    public enum IslandState
    {
        EXPLORED,
        COLONIZED
    }

    public enum SlotState
    {
        LOCKED,
        UNLOCKED,
        COLONIZED,
        BUYABLE,
        UNLOCKABLE
    }
    /// <summary>
    /// HUGE, the fourth entry, reuses the large icon, sprite and text ID.
    /// </summary>
    public static readonly Prefab[] islandIconPrefabs = new Prefab[] { new Prefab("islandsize01"), new Prefab("islandsize02"), new Prefab("islandsize03") , new Prefab("islandsize03") };
    public static readonly string[] islandSpriteNames = new string[] {"GUI_IslandScreen_island_small","GUI_IslandScreen_island_mid","GUI_IslandScreen_island_big", "GUI_IslandScreen_island_big"};
    public static readonly string[] islandSizeLocaNames = new string[] {"IslandSizeSmall", "IslandSizeMedium","IslandSizeLarge", "IslandSizeLarge"};
}
