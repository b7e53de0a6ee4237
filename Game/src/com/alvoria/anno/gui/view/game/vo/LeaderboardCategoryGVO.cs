using System;
using mx.collections;
using flash;

namespace com.alvoria.anno.gui.view.game.vo
{
	public class LeaderboardCategoryGVO : flash.Object
	{
		// constructor
		public LeaderboardCategoryGVO()
		{
			SortField sortField = null;
			Sort sort = null;
			this.entries = new ArrayCollection();
			sortField = new SortField();
			sortField.name = "title";
			// Entries are ordered by title, descending, as text rather than numbers. A Flex sort
			// only takes effect after refresh() on the collection.
			sortField.descending = true;
			sortField.numeric = false;
			sort = new Sort();
			sort.fields = new flash.Array(){sortField};
			this.entries.sort = sort;
		}

		// + define constants
		// + define properties
		public string name;
		public ArrayCollection entries;
		public bool lastCategory = true;
		public bool expanded = true;

		// + define "r/o" accessors
		// + define methods
		// public methods
		// protected methods
		// private methods
	}
}
