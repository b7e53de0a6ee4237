/*
 * Declares a string array of interests and three closing calls: collapse, collapseNow and fadeOut.
 */
using System;
using UnityEngine;

namespace AOT.Views
{
	public interface IDetailVisualizer
	{
		String[] interests
		{
			get;
		}

		void collapse();

		void collapseNow();

		void fadeOut();
	}
}
