/*
 * Update and draw share one signature: scale, offset and a screen rectangle passed by reference.
 */
using UnityEngine;

namespace RalroTix.Render
{
	public interface IRenderable
	{
		void update(float scale, float x, float y, ref Rect screen);

		void draw(float scale, float x, float y, ref Rect screen);
	}
}
