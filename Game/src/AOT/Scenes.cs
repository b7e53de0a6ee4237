/*
 * Gathers scene names as string constants; each value is its constant's name written in
 * PascalCase.
 */
#pragma warning disable 1591

namespace AOT
{
    public static class Scenes
    {
        public const string RESOURCES_WINDOW = "ResourcesWindow";
        public const string FINANCES_WINDOW = "FinancesWindow";
        public const string ISLAND_WINDOW = "IslandWindow";
        public const string MESSAGING_WINDOW = "MessagingWindow";
    }
}
