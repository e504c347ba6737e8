using System.IO;
using System;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the start's scene afresh and plays it with the start's commands.</summary>
static class Game
{
	static StringWriter output;

	public static void Load()
	{
		Engine.Unload();
		PlayerPrefs.DeleteAll();
		Console.SetOut(output = new StringWriter());
		Program.BuildScene();
		Engine.Frame();
	}

	public static void Run(params string[] commands)
	{
		foreach(string command in commands)	Program.Run(command);
	}

	/// <summary>What the game printed since the last call.</summary>
	public static string Output()
	{
		string text = output.ToString();
		output.GetStringBuilder().Clear();
		return text;
	}
}
