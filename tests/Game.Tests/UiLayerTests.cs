using AOT.Gui;
using AOT.Gui.Tree;
using AOT.Mediators;
using com.alvoria.anno;
using com.alvoria.anno.gui;
using RalroTix.Gui;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// A screen the tests put on a GameObject: it announces itself as the screen it is given and
	/// counts how often it was told to show and hide.
	/// </summary>
	public class FogProbeView : UiViewBehaviour
	{
		public int shownCount;
		public int hiddenCount;

		public override void show() { shownCount++; }
		public override void hide() { hiddenCount++; }
	}

	/// <summary>
	/// The game's UI layer over one ApplicationFacade. PureMVC keeps one facade per key for the
	/// whole process, so the tests start it once and share it.
	/// </summary>
	[Collection("Engine")]
	public class UiLayerTests : EngineTest
	{
		private static readonly object sStartLock = new object();

		public UiLayerTests()
		{
			lock (sStartLock)
			{
				if (ApplicationFacade.instance == null)
				{
					// The mediators read the game's settings file while the facade starts.
					UnityEngine.Resources.folder = ShippedResources.folder();
					ApplicationFacade.startup();
				}
			}
			// What the layout tree component sets when the interface scene loads.
			UiLayoutTreeInstance.layoutTree = new UiLayoutTree();
		}

		public override void Dispose()
		{
			PlayerLoop.scenes.Remove("GUI");
			base.Dispose();
		}

		/// <summary>
		/// The view starts inactive so its description is set before Awake announces it.
		/// </summary>
		private static FogProbeView makeProbeView(UiView description)
		{
			GameObject go = new GameObject(description.asString());
			go.SetActive(false);
			FogProbeView view = go.AddComponent<FogProbeView>();
			view.viewDescription = description;
			go.SetActive(true);
			return view;
		}

		/// <summary>
		/// One layout above the start layout, whose auto-active group holds the given screen.
		/// </summary>
		private static void useLayoutWith(UiView view)
		{
			UiLayoutTree tree = new UiLayoutTree();
			UiLayout layout = new UiLayout("fog", 1f, true);
			UiLayoutGroup group = new UiLayoutGroup("fogGroup", true);
			group.addView((int)view);
			tree.addLayout(layout);
			tree.addGroupToLayout(layout, group);

			var stateMediator = (UiViewStateMediator)ApplicationFacade.instance.retrieveMediator(UiViewStateMediator.NAME);
			stateMediator.layoutController.reset(tree);
		}

		[Fact]
		public void AViewAddedToAGameObjectGetsItsMediatorAndLosesItWhenDestroyed()
		{
			FogProbeView view = makeProbeView(UiView.ZoomFog);

			var mediator = ApplicationFacade.instance.retrieveMediator(ZoomFogMediator.NAME);
			Assert.IsType<ZoomFogMediator>(mediator);
			Assert.Same(view, mediator.viewComponent);

			UnityEngine.Object.Destroy(view.gameObject);
			PlayerLoop.step();

			Assert.False(ApplicationFacade.instance.hasMediator(ZoomFogMediator.NAME));
		}

		[Fact]
		public void ARequestedScreenIsShownThroughTheLayoutAndHiddenWhenTheLayoutIsLeft()
		{
			FogProbeView view = makeProbeView(UiView.ZoomFog);
			useLayoutWith(UiView.ZoomFog);

			UiView.ZoomFog.requestShow("data");

			Assert.Equal(1, view.shownCount);
			Assert.True(UiView.ZoomFog.isShown());
			Assert.Equal((int)UiView.ZoomFog, UiViewStateMediator.getCurrentLayoutItem().view);
			Assert.Equal("data", UiViewStateMediator.getCurrentLayoutItem().data);

			// Hiding the only screen of the layout goes back to the start layout, which hides it.
			UiView.ZoomFog.requestHide();

			Assert.Equal(1, view.hiddenCount);
			Assert.False(UiView.ZoomFog.isShown());
			Assert.Equal(int.MinValue, UiViewStateMediator.getCurrentLayoutItem().view);

			UnityEngine.Object.Destroy(view.gameObject);
			PlayerLoop.step();
		}

		[Fact]
		public void AScreenOutsideEveryLayoutIsNotShown()
		{
			FogProbeView view = makeProbeView(UiView.ZoomFog);
			var stateMediator = (UiViewStateMediator)ApplicationFacade.instance.retrieveMediator(UiViewStateMediator.NAME);
			stateMediator.layoutController.reset(new UiLayoutTree());

			UiView.ZoomFog.requestShow();

			Assert.Equal(0, view.shownCount);
			Assert.False(UiView.ZoomFog.isShown());

			UnityEngine.Object.Destroy(view.gameObject);
			PlayerLoop.step();
		}

		/// <summary>
		/// The logo comes up under the name its mediator is registered for; the back button finds
		/// it shown and hides it under the name GameInputState knows it by.
		/// </summary>
		[Fact]
		public void AScreenShownUnderOneOfItsNamesIsFoundAndHiddenUnderAnother()
		{
			FogProbeView logo = makeProbeView(UiView.LoadingScreenLogo);
			useLayoutWith(UiView.LoadingScreenLogo);
			Assert.IsType<LogoMediator>(ApplicationFacade.instance.retrieveMediator(LogoMediator.NAME));

			UiView.LoadingScreenLogo.requestShow();
			Assert.True(UiView.GAME_LOGO.isShown());

			UiView.GAME_LOGO.requestHide();

			Assert.Equal(1, logo.shownCount);
			Assert.Equal(1, logo.hiddenCount);

			UnityEngine.Object.Destroy(logo.gameObject);
			PlayerLoop.step();
		}

		/// <summary>
		/// The HUD's level gauge, tapped, opens the level panel over the HUD with the player's level
		/// and name.
		/// </summary>
		[Fact]
		public void TheLevelGaugeOpensTheLevelPanelOverTheHud()
		{
			using (var game = new StartedGame())
			{
				UnityEngine.Object.FindObjectOfType<PlayerLevelGaugeView>().showPlayerLevel();
				StartedGame.runUntil(() => UiView.LevelBarPanel.isShown());

				PlayerLevelView panel = UnityEngine.Object.FindObjectOfType<PlayerLevelView>();
				Assert.True(panel.loadingRoot.activeSelf);
				Assert.Equal(@global.ui.mPlayerVO.level.ToString(), panel.playerLevel.text);
				Assert.Equal(@global.ui.mPlayerVO.name, panel.avatarName.text);
				Assert.True(UiView.HUD.isShown());
				Assert.DoesNotContain(game.log, line => line.Contains("Exception"));
			}
		}

		[Fact]
		public void AddHudLoadsTheGuiSceneWholeOnItsNotification()
		{
			int loads = 0;
			PlayerLoop.scenes["GUI"] = () => loads++;
			ReparentToGUICamera.checkForName = "FeedbackScreen";
			GUILoader loader = new GameObject("loader").AddComponent<GUILoader>();

			ApplicationFacade.sendNotification("ADD_HUD", loader);

			Assert.Equal(1, loads);
			Assert.Null(ReparentToGUICamera.checkForName);
		}
	}
}
