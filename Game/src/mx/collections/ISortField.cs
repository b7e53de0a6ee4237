namespace mx.collections
{
	/// <summary>
	/// A field a Sort orders by; SortField holds its name and direction.
	/// </summary>
	public interface ISortField
	{
	}
}
