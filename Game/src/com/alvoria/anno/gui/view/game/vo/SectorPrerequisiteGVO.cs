using System;
using com.alvoria.anno.population;

namespace com.alvoria.anno.gui.view.game.vo
{
	public class SectorPrerequisiteGVO : flash.Object
	{
		// constructor
		public SectorPrerequisiteGVO()
		{
		}

		// + define constants
		// + define properties
		public bool solved;
		/// <summary>
		/// Null until assigned; labelText and solved are set separately.
		/// </summary>
		public IntermediateDefinitionVO baseData;
		public string labelText;

		// + define "r/o" accessors
		// + define methods
		// public methods
		// protected methods
		// private methods
	}
}
