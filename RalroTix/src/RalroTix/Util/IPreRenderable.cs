/*
 * Single hook, onPreRender, for work that runs before rendering.
 */
namespace RalroTix.Util
{
	public interface IPreRenderable
	{
		void onPreRender();
	}
}
