// The start: does the engine's part (the start scene with Main, the player loop) against the
// stand-in servers on this machine.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		int frames = args.Length > 0 ? int.Parse(args[0]) : int.MaxValue;
		prepareFolders(Directory.GetCurrentDirectory());
		buildStartScene();
		PlayerLoop.run(frames);
		return 0;
	}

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
			string path = Path.Combine(dir.FullName, "001_com", "Resources");
			if (Directory.Exists(path)) return path;
		}
		throw new DirectoryNotFoundException("001_com/Resources");
	}

	public static GameObject buildStartScene()
	{
		var root = new GameObject("Main");
		root.AddComponent<global::Main>();
		return root;
	}
}
