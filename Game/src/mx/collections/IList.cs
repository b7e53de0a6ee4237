/*
 * List contract over a List<object>: adding, inserting, lookup, index search, removal, clearing
 * and conversion to a flash Array.
 */
using System;
using System.Collections.Generic;

namespace mx.collections
{
	public interface IList
	{
		List<object> getInternalList();

		int length
		{
			get;
		}

		/// <summary>
		/// Declared beside lower-case length, so an implementation must supply both properties.
		/// </summary>
		int Length
		{
			get;
		}

		void addItem(object item);

		void addItemAt(object item, int index);

		Object getItemAt(int index);

		int getItemIndex(object item);

		Object removeItemAt(int index);

		void removeAll();

		flash.Array toArray();

		string toString();
	}
}
