/*
 * Implementors react to a click through the parameterless OnClick method.
 */
namespace RalroTix.Util
{
	public interface IClickAble
	{
		void OnClick();
	}
}
