/*
 * OnPress takes a flag saying whether the element is pressed.
 */
namespace RalroTix.Util
{
	public interface IPressAble
	{
		void OnPress(bool isPressed);
	}
}
