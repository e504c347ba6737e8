// The start: does Unity's part and no more. It builds the game's scene as Unity would load it, runs its frames,
// turns each line of standard input into taps, keys and button clicks, and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using fentarix.flying.controller;
using fentarix.flying.core;
using fentarix.flying.ui;

public static class Program
{
	const string Commands = "commands: wait N, tap, key escape, key space, click play|leaderboard|music|effects|store|resume|pausehome|restart|share|overhome";

	/// <summary>
	/// Root of the UI tree that PrintScreen walks; BuildScene sets it, so PrintScreen cannot run
	/// before BuildScene.
	/// </summary>
	static GameObject canvas;

	public static void Main()
	{
		BuildScene();
		// One frame before any input runs Awake and then Start on the active components, so the
		// first printed screen already shows their setup.
		Engine.Frame();
		PrintScreen();
		string line;
		// Stops at the end of input or once Application.Quit has raised Engine.quit, for example
		// after escape in the lobby.
		while(!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Run(line);
		}
	}

	/// <summary>Builds the scene, its fields set as Unity's inspector would.</summary>
	public static void BuildScene()
	{
		// Components join the engine's list in the order they are added here, which sets the order
		// of Awake, Start and Update and which one FindObjectOfType finds first.
		Add<MainFrame>("MainFrame");
		Add<GameManager>("GameManager");

		canvas = new GameObject("Canvas");
		UIManager ui = Add<UIManager>("UIManager");
		ui.mainPanel = Add<MainPanel>("MainPanel", canvas);
		ui.gamePanel = Add<GamePanel>("GamePanel", canvas);
		GamePanel game = ui.gamePanel;
		game.score = AddText("score", "0", game.gameObject);
		game.tutorial = Add<UIBase>("Tutorial", game.gameObject);
		game.pausePage = Add<PausePage>("PausePage", game.gameObject);
		game.overPage = Add<OverPage>("OverPage", game.gameObject);
		game.overPage.score = AddText("overScore", "0", game.overPage.gameObject);
		game.overPage.highestScore = AddText("best", "0", game.overPage.gameObject);
		// The pages start hidden, so PrintScreen skips them and their Update does not run until
		// they are turned on.
		game.pausePage.gameObject.SetActive(false);
		game.overPage.gameObject.SetActive(false);

		SoundManager sound = Add<SoundManager>("SoundManager");
		sound.bgm = sound.gameObject.AddComponent<AudioSource>();
		sound.effect = Add<AudioSource>("Effect", sound.gameObject);
		sound.bgms = new[] { new AudioClip { name = "bgm1" }, new AudioClip { name = "bgm2" }, new AudioClip { name = "bgm3" } };
		sound.effects = new[] { new AudioClip { name = "JUMP" }, new AudioClip { name = "CRASH" }, new AudioClip { name = "SHIELD" } };
		// The switches sit under the main panel, so their off marks show only in the lobby; each
		// mark starts hidden, meaning its sound is on.
		sound.bgmBtn = AddSwitch("music", ui.mainPanel.gameObject);
		sound.effectBtn = AddSwitch("effects", ui.mainPanel.gameObject);

		Add<Camera>("Main Camera").gameObject.AddComponent<GameCamera>();
		Add<SpriteRenderer>("Ship").gameObject.AddComponent<SpaceShip>();

		// Prefabs are kept under an inactive object, out of play; their clones enter the scene.
		GameObject prefabs = new GameObject("Prefabs");
		prefabs.SetActive(false);
		// The asteroid itself stays active, so a parentless clone comes out active, while the
		// original never wakes under its inactive parent.
		GameObject asteroid = Add<SpriteRenderer>("Asteroid", prefabs).gameObject;
		asteroid.AddComponent<Asteroid>();
		Add<AsteroidGenerator>("AsteroidGenerator").asPrefab = asteroid;

		// The heart is switched off on its own object, not under Prefabs; the tests expect this
		// same object to turn active during a run.
		GameObject heart = Add<HeartItem>("Heart").gameObject;
		heart.SetActive(false);
		Add<ItemGenerator>("ItemGenerator").prefab = heart;

		ShootingStarGenerator stars = Add<ShootingStarGenerator>("ShootingStarGenerator");
		stars.yellow = Add<ShootingStar>("YellowStar", stars.gameObject);
		stars.red = Add<ShootingStar>("RedStar", stars.gameObject);

		Add<Dataloader>("Dataloader");
		Add<Colors>("Colors").colors = new[] { new Color(1, 1, 0), new Color(1, 0, 0), new Color(1, 1, 1) };
		Add<AppExiter>("AppExiter");
		Add<ScreenSetter>("ScreenSetter");

		GameBackGround back = Add<GameBackGround>("GameBackGround");
		GameObject constellation = null;
		foreach(string name in new[] { "Constellation1", "Constellation2" })
		{
			constellation = Add<Constellation>(name, back.gameObject).gameObject;
			constellation.AddComponent<SpriteRenderer>();
			constellation.AddComponent<BoxCollider2D>();
		}
		// After the loop, constellation holds the last one made, so only Constellation2 gets
		// AutoRotate, turning about z.
		constellation.AddComponent<AutoRotate>().dir = new Vector3(0, 0, 1);
	}

	/// <summary>Runs one command of the start's input, then prints the screen.</summary>
	public static void Run(string line)
	{
		// Runs of spaces count as one, so "  wait   5 " gives wait and 5; a blank line gives an
		// empty command and the usage text.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.FirstOrDefault() ?? "";
		string argument = string.Join(" ", words.Skip(1));
		GamePanel game = UIManager.GetInstance._GamePanel;

		// A missing or non-numeric count falls through to the usage text; a count of 0 or less
		// runs no frame but still prints the screen.
		if(command == "wait" && int.TryParse(argument, out int frames))
		{
			for(int i = 0; i < frames && !Engine.quit; i++)	Engine.Frame();
		}
		else if(command == "tap" && argument == "")
		{
			Engine.Touch();
			Engine.Frame();
			// The game panel's full-screen button, under the pause and over pages.
			if(game.gameObject.activeInHierarchy && !game.pausePage.gameObject.activeSelf && !game.overPage.gameObject.activeSelf)
			{
				game.tutorial.Off();
				GameManager.GetInstance.GameStart();
			}
		}
		else if(command == "key" && (argument == "escape" || argument == "space"))
		{
			Engine.Press(argument == "escape" ? KeyCode.Escape : KeyCode.Space);
			Engine.Frame();
		}
		else if(command == "click" && Clicks(game).TryGetValue(argument, out Action click))
		{
			click();
		}
		else
		{
			Console.WriteLine(Commands);
			// Returning skips PrintScreen, so a bad line prints only the usage text.
			return;
		}
		PrintScreen();
	}

	/// <summary>The buttons' handlers, as the scene wires them.</summary>
	static Dictionary<string, Action> Clicks(GamePanel game)
	{
		return new Dictionary<string, Action>
		{
			["play"] = MainFrame.GetInstance.OnClickPlayBtn,
			["leaderboard"] = MainFrame.GetInstance.OnClickLB,
			["music"] = MainFrame.GetInstance.OnClickBGM,
			["effects"] = MainFrame.GetInstance.OnClickEffect,
			["store"] = MainFrame.GetInstance.OpenStore,
			["resume"] = game.pausePage.OnClickPlay,
			["pausehome"] = game.pausePage.OnClickHome,
			["restart"] = game.overPage.OnClickRestart,
			["share"] = game.overPage.OnClickShare,
			["overhome"] = game.overPage.GoHome,
		};
	}

	/// <summary>Prints the panels and pages that show, and the text of each Text that shows.</summary>
	static void PrintScreen()
	{
		// The stub's GetComponentsInChildren also returns inactive objects, hence both filters;
		// parents come first, so a fresh run prints [GamePanel Tutorial] score=0.
		IEnumerable<string> pages = canvas.transform.GetComponentsInChildren<UIBase>()
			.Where(page => page.gameObject.activeInHierarchy).Select(page => page.gameObject.name);
		IEnumerable<string> texts = canvas.transform.GetComponentsInChildren<Text>()
			.Where(text => text.gameObject.activeInHierarchy).Select(text => text.gameObject.name + "=" + text.text);
		Console.WriteLine("[" + string.Join(" ", pages) + "] " + string.Join(" ", texts));
	}

	static T Add<T>(string name, GameObject parent = null) where T : Component
	{
		GameObject obj = new GameObject(name);
		obj.transform.parent = parent?.transform;
		return obj.AddComponent<T>();
	}

	static Text AddText(string name, string text, GameObject parent)
	{
		Text label = Add<Text>(name, parent);
		label.text = text;
		return label;
	}

	static SwitchButton AddSwitch(string name, GameObject parent)
	{
		SwitchButton button = Add<SwitchButton>(name, parent);
		// The mark is a Text named after its button, such as musicOff reading off, so PrintScreen
		// lists it while that sound is off.
		button.offMark = AddText(name + "Off", "off", button.gameObject).gameObject;
		button.offMark.SetActive(false);
		return button;
	}
}
