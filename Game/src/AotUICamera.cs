using System.Collections.Generic;

using RalroTix.Util;

/// <summary>
/// The interface's event camera, which also lets views draw right before it renders: each
/// registered view gets onPreRender once per frame, in the order they registered.
/// </summary>
public class AotUICamera : UICamera
{
	private readonly List<IPreRenderable> mPreRenderables = new List<IPreRenderable>();

	public void registerPreRender(IPreRenderable preRenderable)
	{
		if (preRenderable != null && !mPreRenderables.Contains(preRenderable))
		{
			mPreRenderables.Add(preRenderable);
		}
	}

	public void unregisterPreRender(IPreRenderable preRenderable)
	{
		mPreRenderables.Remove(preRenderable);
	}

	public void OnPreRender()
	{
		// A copy, so a view may unregister itself while it draws.
		foreach (var preRenderable in mPreRenderables.ToArray())
		{
			preRenderable.onPreRender();
		}
	}
}
