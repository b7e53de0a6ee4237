// The start: does the engine's part (the start scene with Main, the scenes the code loads by name,
// the player loop) against the stand-in servers on this machine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using AOT.Gui;
using RalroTix.Gui;
using RalroTix.Resources;
using UnityEngine;

public static class Program
{
	private const string LAYOUT_TREE = "UiLayout";
	private const string GUI_CAMERA = "GUI Camera";
	private const string LOADING_ANCHOR = "LoadingAnchor";

	private static readonly Type[] SCENE_COMPONENTS = {
		typeof(global::Main), typeof(Globals), typeof(UiLayoutTreeInstance), typeof(IslandMaterials), typeof(GUISkinSetup),
		typeof(GeneralInputReader), typeof(GameInputReader), typeof(ABEInputReader), typeof(TintColors), typeof(ScreenReactor)
	};

	private static readonly List<IDisposable> sServers = new List<IDisposable>();

	/// The stand-in servers startServers started, until quit.
	public static IEnumerable<IDisposable> servers { get { return sServers; } }

	public static int Main(string[] args)
	{
		int frames = args.Length > 0 ? int.Parse(args[0]) : int.MaxValue;
		prepareFolders(Directory.GetCurrentDirectory());
		startServers();
		registerScenes();
		buildStartScene();
		PlayerLoop.run(frames);
		quit();
		// The process ends with the player, as on a phone, whatever worker threads still run.
		Environment.Exit(0);
		return 0;
	}

	/// The engine's folders: Resources is the game's Game/Resources, the persistent data a
	/// folder under the working folder.
	public static void prepareFolders(string workingFolder)
	{
		UnityEngine.Resources.folder = findResources(AppContext.BaseDirectory);
		Application.persistentDataPath = Path.Combine(workingFolder, "persistent");
		Directory.CreateDirectory(Application.persistentDataPath);
	}

	private static string findResources(string from)
	{
		for (var dir = new DirectoryInfo(from); dir != null; dir = dir.Parent)
		{
			string path = Path.Combine(dir.FullName, "Game", "Resources");
			if (Directory.Exists(path)) return path;
		}
		throw new DirectoryNotFoundException("Game/Resources");
	}

	/// The stand-in servers the settings name, on this machine, in this process.
	public static void startServers()
	{
		Definitions settings = Definitions.instance;
		sServers.Add(new GameServer(settings.annoServer));
		sServers.Add(new MobileAuthServer(settings.annoAuthUrl));
		sServers.Add(new PurchaseServer(settings.purchaseServerUrl));
		sServers.Add(new XmppChatServer(settings.chatServerUrl));
	}

	/// How the scenes the code loads by name are built: "GUI" (GUILoader) holds the screen views
	/// the start scene does not, each on an object named after its view and moved to the GUI
	/// camera as GUILoader expects. Any other name (RalroTix.Scene, Anchors) is a blank
	/// placeholder scene (see Application.LoadLevelAdditive).
	public static void registerScenes()
	{
		PlayerLoop.scenes["GUI"] = () => {
			foreach (KeyValuePair<string, Type> view in screenViews())
			{
				if (!isStartView(view.Key)) addView(null, view.Key, view.Value, typeof(ReparentToGUICamera));
			}
		};
	}

	/// The scene the engine loads first. It holds what the code finds in its scene: the objects
	/// found by name or tag (Globals' alert camera and screen centre, the GUI camera with the
	/// interface's event camera and the panel its widgets are in, the main camera with the island
	/// renderer, the anchor the login screen is put under); Main with the components read through a
	/// static instance or AotGlobals (Globals, the layout tree, the island materials, the GUI skin,
	/// the input readers, the tint colours) and the ScreenReactor that loads the GUI when the start-up ends;
	/// the cheat panel (CheatsGui, with the Cheats and the drag recognizer it requires) on an object of
	/// its own, made once Main has started the facade its Cheats registers with; then the views the
	/// start-up states open (AOT.Gui.UiState), the rest of the loading screen and the alerts, which
	/// the welcome screen opens before the GUI is loaded and after a restart has removed it; and
	/// the views a mediator makes from a prefab itself, on that prefab.
	public static GameObject buildStartScene()
	{
		Placeholder.create(Globals.ALERT_CAMERA).AddComponent<Camera>();
		Placeholder.create(Globals.SCREEN_CENTER);
		GameObject guiCamera = Placeholder.create(GUI_CAMERA);
		guiCamera.AddComponent<Camera>();
		guiCamera.AddComponent<AotUICamera>();
		guiCamera.AddComponent<UIPanel>();
		GameObject islandCamera = Placeholder.create("Main Camera");
		islandCamera.tag = "MainCamera";
		islandCamera.AddComponent<Camera>();
		islandCamera.AddComponent<IslandRender>();
		Placeholder.create(LOADING_ANCHOR).tag = LOADING_ANCHOR;
		GameObject root = Placeholder.create("Main");
		root.SetActive(false);
		foreach (Type type in SCENE_COMPONENTS) root.AddComponent(type);
		root.GetComponent<UiLayoutTreeInstance>().scriptableUiLayoutTree =
			(ScriptableUiLayoutTree)UnityEngine.Resources.Load(LAYOUT_TREE, typeof(ScriptableUiLayoutTree));
		root.SetActive(true);
		Placeholder.create("Cheats").AddComponent<CheatsGui>();
		foreach (KeyValuePair<string, Type> view in screenViews())
		{
			if (isStartView(view.Key)) addView(root.transform, view.Key, view.Value);
		}
		foreach (KeyValuePair<string, (Type mediator, Type view)> view in preparedViews())
		{
			foreach (string prefab in prefabs(view.Value.mediator))
			{
				prepare((ViewBehaviour)UnityEngine.Resources.Load(prefab, view.Value.view), view.Key);
			}
		}
		return root;
	}

	/// The loading screen's views (UiView LoadingScreen...), the alerts (AlertScreen...) and the
	/// other views the start-up states open.
	private static bool isStartView(string name)
	{
		if (name.StartsWith("LoadingScreen") || name.StartsWith("AlertScreen")) return true;
		foreach (FieldInfo f in typeof(UiState).GetFields())
		{
			if (name == ((UiView)f.GetValue(null)).asString()) return true;
		}
		return false;
	}

	/// Each view the facade prepares (a PrepareViewCommand, under "PREPARE_<view>" or a name of
	/// its own) with the mediator that takes it and the view class: the type of the mediator's view
	/// property, else the class named like the mediator (LogoMediator, LogoView); by the name of
	/// its object: its UiView's, else its class's.
	private static SortedDictionary<string, (Type mediator, Type view)> preparedViews()
	{
		var commands = (Dictionary<string, Type>)typeof(PureMVC.Core.Controller)
			.GetField("mCommandTypes", BindingFlags.Instance | BindingFlags.NonPublic)
			.GetValue(PureMVC.Core.Controller.getInstance(com.alvoria.anno.gui.ApplicationFacade.NAME));
		var views = new SortedDictionary<string, (Type, Type)>(StringComparer.Ordinal);
		foreach (KeyValuePair<string, Type> command in commands)
		{
			if (!command.Value.IsGenericType || command.Value.GetGenericTypeDefinition() != typeof(AOT.Commands.PrepareViewCommand<>)) continue;
			Type mediator = command.Value.GetGenericArguments()[0];
			PropertyInfo property = null;
			for (Type t = mediator; property == null && t != null; t = t.BaseType)
			{
				property = t.GetProperty("view", BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			Type type = property == null || property.PropertyType.IsAbstract
				? typeof(UiViewBehaviour).Assembly.GetType(mediator.Name.Replace("Mediator", "View"))
				: property.PropertyType;
			if (type == null || !typeof(ViewBehaviour).IsAssignableFrom(type)) continue;
			UiView view = UiView.NONE;
			bool named = typeof(UiViewBehaviour).IsAssignableFrom(type) && Enum.TryParse(command.Key.Substring("PREPARE_".Length), out view);
			views[named ? view.asString() : type.Name] = (mediator, type);
		}
		return views;
	}

	/// The views of the scenes, by the name of their objects; views a mediator makes from a
	/// prefab itself (a static create) are left out.
	public static SortedDictionary<string, Type> screenViews()
	{
		var views = new SortedDictionary<string, Type>(StringComparer.Ordinal);
		foreach (KeyValuePair<string, (Type mediator, Type view)> view in preparedViews())
		{
			if (!makesItsView(view.Value.mediator)) views[view.Key] = view.Value.view;
		}
		return views;
	}

	private static bool makesItsView(Type mediator)
	{
		return mediator.GetMethod("create", BindingFlags.Static | BindingFlags.Public) != null;
	}

	/// The prefabs a mediator makes its view from itself (a static create): those its PREFAB
	/// constants name.
	private static IEnumerable<string> prefabs(Type mediator)
	{
		if (!makesItsView(mediator)) return Enumerable.Empty<string>();
		return mediator.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
			.Where(f => f.IsLiteral && f.Name.Contains("PREFAB")).Select(f => (string)f.GetRawConstantValue());
	}

	private static void addView(Transform parent, string name, Type type, params Type[] others)
	{
		GameObject go = Placeholder.create(name);
		go.SetActive(false);
		go.transform.parent = parent;
		foreach (Type other in others) go.AddComponent(other);
		prepare((ViewBehaviour)go.AddComponent(type), name);
		go.SetActive(true);
	}

	/// A view as its prefab holds it: a screen names its UiView and holds what it shows under
	/// its loadingRoot, off until the screen is shown: a screen's one expander (its show expands it,
	/// its hide collapses it) shows the loadingRoot, and the end of its change (invokeOnToggle)
	/// calls the screen's showOrHideDone, if it has one; a screen whose show switches the loadingRoot
	/// itself has it off at first. The detail window holds its panels, the level-up screen its
	/// city bar's steps.
	private static void prepare(ViewBehaviour behaviour, string name)
	{
		UiViewBehaviour screen = behaviour as UiViewBehaviour;
		if (screen == null) return;
		screen.viewDescription = (UiView)Enum.Parse(typeof(UiView), name);
		Placeholder.gather(screen.gameObject, screen.loadingRoot);
		FieldInfo[] expanders = screen.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			.Where(f => f.FieldType == typeof(ExpanderCollapser)).ToArray();
		if (expanders.Length == 1)
		{
			ExpanderCollapserInternal expander = ((ExpanderCollapser)expanders[0].GetValue(screen)).expanderCollapser;
			if (expander.shownWhenExpanded.Length == 0) expander.shownWhenExpanded = new[] { screen.loadingRoot };
			Action done = (Action)Delegate.CreateDelegate(typeof(Action), screen, "showOrHideDone", false, false);
			if (done != null) expander.invokeOnToggle += done;
		}
		else if (reads(screen.GetType().GetMethod("show", Type.EmptyTypes), typeof(UiViewBehaviour).GetField("loadingRoot")))
		{
			screen.loadingRoot.SetActive(false);
		}
		if (screen is DetailView) ((DetailView)screen).detailItems = detailPanels((DetailView)screen);
		if (screen is LevelUpScreenView) ((LevelUpScreenView)screen).cityLevelUpView.xpBarData.xpIncreasePerLevel = cityLevelSteps();
	}

	/// The city level-up bar's step for each citizen class the view names (Peasant, Citizen ...):
	/// one over the number of levels CityLevels lists for that class, so its last level fills it.
	private static float[] cityLevelSteps()
	{
		var classes = (string[])typeof(CityLevelUpView).GetField("citizenLevels", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
		List<CityLevel> levels = new CityLevels().list;
		return classes.Select(c => 1f / levels.Count(l => l.name.StartsWith(c))).ToArray();
	}

	/// Whether the method's code reads the field (an ldfld of it).
	private static bool reads(MethodInfo method, FieldInfo field)
	{
		if (method.Module != field.Module) return false;
		byte[] il = method.GetMethodBody().GetILAsByteArray();
		for (int i = 0; i + 4 < il.Length; i++)
		{
			if (il[i] == 0x7B && BitConverter.ToInt32(il, i + 1) == field.MetadataToken) return true;
		}
		return false;
	}

	/// The detail window's items as its prefab holds them: each building and ship panel on an
	/// object named after it (DetailWorkyardView on "DetailWorkyard", the name the window looks
	/// for), under the building or ship pullout (see DetailView.initialize), which the window's
	/// building or ship expander shows while a panel is shown. A panel whose interests one before
	/// it (by name) holds is left out: the warehouse gets the generic panel.
	private static GameObject[] detailPanels(DetailView window)
	{
		window.buildingExpander.expanderCollapser.shownWhenExpanded = new[] { window.buildingPullout };
		window.shipExpander.expanderCollapser.shownWhenExpanded = new[] { window.shipPullout };
		var panels = new List<GameObject>();
		var interests = new HashSet<string>();
		foreach (Type type in typeof(DetailView).Assembly.GetTypes().Where(t => !t.IsAbstract && typeof(MonoBehaviour).IsAssignableFrom(t)
			&& typeof(AOT.Views.IDetailVisualizer).IsAssignableFrom(t)).OrderBy(t => t.Name))
		{
			GameObject panel = Placeholder.create(type.Name.Replace("View", ""));
			panel.transform.parent = (typeof(AOT.Views.IShipDetailVisualizer).IsAssignableFrom(type) ? window.shipPullout : window.buildingPullout).transform;
			string[] held = ((AOT.Views.IDetailVisualizer)panel.AddComponent(type)).interests;
			if (held.Any(interests.Contains))
			{
				UnityEngine.Object.Destroy(panel);
				continue;
			}
			interests.UnionWith(held);
			panels.Add(panel);
		}
		return panels.ToArray();
	}

	/// Ends the player as the engine does (OnApplicationQuit, every object destroyed), then the
	/// servers.
	public static void quit()
	{
		if (!PlayerLoop.hasQuit)
		{
			Application.Quit();
			PlayerLoop.step();
		}
		foreach (IDisposable server in sServers) server.Dispose();
		sServers.Clear();
	}
}
