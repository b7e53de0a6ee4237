/*
 * OnSelect takes a flag saying whether the element is selected.
 */
namespace RalroTix.Util
{
	public interface ISelectAble
	{
		void OnSelect(bool isSelected);
	}
}
