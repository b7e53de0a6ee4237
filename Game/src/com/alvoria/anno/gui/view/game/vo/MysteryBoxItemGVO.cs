using System;

namespace com.alvoria.anno.gui.view.game.vo
{
	public class MysteryBoxItemGVO : flash.Object
	{
		// constructor
		public MysteryBoxItemGVO(ItemGVO _item, int _index, int _totalItems, double _angleStep, int _wheelWidth, double _rotationSpeed)
		{
			// Every field is taken from the constructor arguments, so the field initializers below
			// are always replaced.
			this.item = _item;
			this.index = _index;
			this.totalItems = _totalItems;
			this.angleStep = _angleStep;
			this.wheelWidth = _wheelWidth;
			this.rotationSpeed = _rotationSpeed;
		}

		// + define constants
		// + define properties
		public int index;
		public int totalItems;
		public ItemGVO item;
		public double angleStep;
		public int wheelWidth = 200;
		public double rotationSpeed = 5;

		// + define "r/o" accessors
		// + define methods
		// public methods
		// protected methods
		// private methods
	}
}
