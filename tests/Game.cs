using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the start does, in a data folder of its own, and runs commands.</summary>
public static class Game
{
	public static void Start()
	{
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString());
		typeof(GlobalVariables).TypeInitializer.Invoke(null, null);
		Facebook.Unity.FB.LogOut();
		Scene.Start();
		Engine.Frame();
	}

	/// <summary>Starts with a new design in the design menu, its textures made.</summary>
	public static void StartDesign()
	{
		Start();
		Run("call ScriptsHolder ModelMenager ResetSelection", "call ScriptsHolder MenuMenager ShowMenu Canvas/SelectModels", "frames 30");
	}

	/// <summary>Runs the commands; returns what the last one printed.</summary>
	public static string Run(params string[] lines) { return lines.Select(Commands.Run).LastOrDefault(); }

	public static T Get<T>(string path, string component) { return GameObject.Find(path.Split('/')[0]).transform.Find(string.Join("/", path.Split('/').Skip(1))).GetComponent<T>(); }
}
