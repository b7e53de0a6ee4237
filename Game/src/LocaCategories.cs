/// <summary>
/// Section codes of the texts: "LAB" holds the labels.
/// </summary>
public static class LocaCategories
{
	public const string LAB = "LAB";
}
