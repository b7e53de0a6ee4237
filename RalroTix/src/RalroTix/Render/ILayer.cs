/*
 * Renderable that also carries a hide flag that can be read and set.
 */
namespace RalroTix.Render
{
	public interface ILayer : IRenderable
	{
		bool hide{ get; set; }
	}
}
