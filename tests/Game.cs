using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the start does, in a data folder of its own, and runs commands.</summary>
public static class Game
{
	public static StringWriter output;
	static readonly System.Collections.Generic.Dictionary<string, object> initial = typeof(GlobalVariables).GetFields().ToDictionary(f => f.Name, f => f.GetValue(null));

	public static void Start()
	{
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString());
		foreach (var f in typeof(GlobalVariables).GetFields()) f.SetValue(null, initial[f.Name]);
		Facebook.Unity.FB.LogOut();
		output = new StringWriter();
		Console.SetOut(output);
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
	public static string Run(params string[] lines)
	{
		string last = null;
		foreach (string line in lines) last = Commands.Run(line);
		return last;
	}

	/// <summary>Taps a category button of the design menu, which fills the 3D scroll.</summary>
	public static void Category(string name) { Run("call Canvas/SelectModels/" + name + " Button OnPointerClick"); }

	/// <summary>Taps the scroll's card Item_n.</summary>
	public static void Pick(int n) { Run("call 3DScroll/ScrollHolder/Item_" + n + " ScrollItem OnScrollItemClick"); }

	public static T Find<T>(string path)
	{
		string[] parts = path.Split('/');
		GameObject go = GameObject.Find(parts[0]);
		if (parts.Length > 1) go = go.transform.Find(string.Join("/", parts.Skip(1))).gameObject;
		return typeof(T) == typeof(GameObject) ? (T)(object)go : go.GetComponent<T>();
	}

	public static ScrollItem Card(int n) { return Find<ScrollItem>("3DScroll/ScrollHolder/Item_" + n); }
	public static Color Pixel(GameObject model) { return ((Texture2D)model.transform.Find("Model").GetComponent<MeshRenderer>().material.mainTexture).GetPixel(0, 0); }
}
