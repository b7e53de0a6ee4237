/*
 * Plain holder for highlighting: a filter array, created empty, plus pulsate and highlight flags.
 */
using System;

namespace com.alvoria.anno.highlightSystem
{
	public class FilterDefinition : flash.Object
	{
		internal bool pulsate;

		internal bool highlight;

		internal flash.Array filters = new flash.Array();
	}
}
