/*
 * Comparison delegate for two IslandGVO values and a field array, returning an int.
 */
using System;
using com.alvoria.anno.gui.model.vo;

namespace flash
{
	public delegate int SortIslandFunction(IslandGVO a, IslandGVO b, Array fields);
}
