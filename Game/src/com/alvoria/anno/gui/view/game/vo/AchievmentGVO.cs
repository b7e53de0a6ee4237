using System;
using mx.collections;

namespace com.alvoria.anno.gui.view.game.vo
{
	public class AchievmentGVO : flash.Object
	{
		// constructor
		public AchievmentGVO()
		{
		}

		// + define constants
		// + define properties
		public int id;
		public string name;
		public int numPlanks;
		public bool accepted;
		/// <summary>
		/// Each instance gets its own empty collection, so rewards are never shared between
		/// achievements.
		/// </summary>
		public ArrayCollection reward = new ArrayCollection();

		// + define "r/o" accessors
		// + define methods
		// public methods
		// protected methods
		// private methods
	}
}
