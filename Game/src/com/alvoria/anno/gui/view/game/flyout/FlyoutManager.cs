/*
 * Static flyout entry points that, in their shown bodies, do no work: each query returns a fixed
 * default and each void method returns at once without reading its arguments, so no state is kept
 * and no call order matters.
 */
using System;
using com.alvoria.anno.sound;
using com.alvoria.anno.gui;
using flash.display;
using flash.events;
using flash.utils;
using mx.events;
using mx.core;
using flash.net;
using mx.controls;
using flash.geom;

namespace com.alvoria.anno.gui.view.game.flyout
{
	public class FlyoutManager : flash.Object
	{
		// constructor
		public FlyoutManager()
		{
		}

		// + define constants
		// + define properties
		// + define "r/o" accessors
		public static bool hasFlyouts // getter
		{
			get
			{
				// Always false, so callers testing for active flyouts never find any.
				return false;
			}
		}

		// + define methods
		// public methods
		public static Point createFloaterTarget(DisplayObject item, flash.Object target, int targetType, Point targetPoint=null, Point sourcePoint=null, bool stack=false)
		{
			// Returns null rather than a point, so any caller using the result must handle null.
			return null;
		}

		public static void createJumpFlyDestroy(DisplayObject @object, flash.Object target, string flyoutType, int targetType, double itemDelay=0, Point targetPoint=null, Point sourcePoint=null)
		{
		}

		public static void createJumpStack(DisplayObject @object, flash.Object target, UIComponent stackTarget, string flyoutType, int targetType, Point targetPoint=null, Point sourcePoint=null)
		{
		}

		public static void flyRewards(flash.Vector<IFlyOutReward> rewards, string stack="", Point startPosition=null, DisplayObject target=null)
		{
		}

		public static int getFlyoutAmount(string name)
		{
			// Zero for every name, including null or empty, since the argument is never read.
			return 0;
		}

		public static bool questFlyouts()
		{
			return false;
		}

		public static void releaseStack()
		{
		}

		public static int getFlyoutTarget(string resource, string itemName, double amount)
		{
			return 0;
		}

		// protected methods

		// private methods
	}
}
