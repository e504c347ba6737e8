using System;
using System.IO;
using UnityEngine;
using Xunit;
using fentarix.flying.controller;
using fentarix.flying.core;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the start's scene afresh and plays it with the start's commands.</summary>
static class Game
{
	static StringWriter output;

	/// <summary>A new scene with nothing saved; its first frame runs unless start is false.</summary>
	public static void Load(bool start = true)
	{
		Engine.Unload();
		PlayerPrefs.DeleteAll();
		Console.SetOut(output = new StringWriter());
		Program.BuildScene();
		if(start)	Engine.Frame();
	}

	public static void Run(params string[] commands)
	{
		foreach(string command in commands)	Program.Run(command);
	}

	/// <summary>From the lobby: one jump, then a fall to the over page.</summary>
	public static void Over()
	{
		Run("click play", "tap", "wait 150");
	}

	/// <summary>Taps every half second until the score reaches height.</summary>
	public static void ClimbTo(int height)
	{
		for(int frame = 0; Score() < height && frame < 30 * height; frame++)
		{
			Run(frame % 30 == 0 ? "tap" : "wait 1");
		}
	}

	/// <summary>The asteroid ring, in the generator's order.</summary>
	public static Asteroid[] Asteroids()
	{
		return UnityEngine.Object.FindObjectOfType<AsteroidGenerator>().GetComponentsInChildren<Asteroid>();
	}

	public static int Score()
	{
		return int.Parse(UIManager.GetInstance._GamePanel.score.text);
	}

	public static int Count(string output, string line)
	{
		return output.Split(line).Length - 1;
	}

	/// <summary>What the game printed since the last call.</summary>
	public static string Output()
	{
		string text = output.ToString();
		output.GetStringBuilder().Clear();
		return text;
	}
}
