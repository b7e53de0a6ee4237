/*
 * Exposes a getter-only list of item views of type T; callers can still change the list's
 * contents.
 */
using System.Collections.Generic;

namespace AOT.Avatar
{
	public interface IItemViewsHolder<T>
	{
		List<T> itemViews
		{
			get;
		}
	}
}
