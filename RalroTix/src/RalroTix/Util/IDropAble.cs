/*
 * OnDrop receives the GameObject involved in the drop.
 */
using UnityEngine;

namespace RalroTix.Util
{
	public interface IDropAble
	{
		void OnDrop(GameObject gameObject);
	}
}
