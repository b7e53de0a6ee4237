/*
 * Sort settings: a flash field array and a compare function stored as a plain Delegate, so callers
 * must cast it or use DynamicInvoke.
 */
using System;

namespace mx.collections
{
	public interface ISort
	{
		flash.Array fields
		{
			get;
			set;
		}

		Delegate compareFunction
		{
			get;
			set;
		}
	}
}
