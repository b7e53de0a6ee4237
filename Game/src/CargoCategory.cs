/// <summary>
/// Six cargo categories in declared order, MATERIAL as 0 through EVENT as 5.
/// </summary>
public enum CargoCategory
{
	MATERIAL,
	FOOD,
	DRINKS,
	CLOTHES,
	RELIGION,
	EVENT
}
