using System;
using System.Collections;
using System.Reflection;
using AOT.Gui;
using AOT.Mediators;
using com.alvoria.anno;
using com.alvoria.anno.component;
using com.alvoria.anno.gui;
using com.alvoria.anno.map;
using com.alvoria.anno.player;
using com.alvoria.anno.ship;
using com.alvoria.anno.task;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view.game.vo;
using RalroTix.Gui;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// A screen as its prefab would hold it: a blank placeholder (the engine stand-in's rule) with
	/// the view.
	/// </summary>
	public static class BlankScreen
	{
		public static T make<T>(UiView description, Action<T> prepare = null) where T : Component
		{
			GameObject go = Placeholder.create(typeof(T).Name);
			go.SetActive(false);
			T view = go.AddComponent<T>();
			if (view is UiViewBehaviour screen)
			{
				screen.viewDescription = description;
			}
			prepare?.Invoke(view);
			go.SetActive(true);
			return view;
		}
	}

	/// <summary>
	/// Item production, ships, routes, exploration and trade (jobs 10 to 12) on the started program.
	/// </summary>
	public class ShipsAndTradeTests
	{
	}
}
