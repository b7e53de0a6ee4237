/*
 * OnDrag receives the drag movement as a two-dimensional delta vector.
 */
using UnityEngine;

namespace RalroTix.Util
{
	public interface IDragAble
	{
		void OnDrag(Vector2 delta);
	}
}
