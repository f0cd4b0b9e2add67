// The start: the engine is not here, so this builds each scene's objects as the scene would, runs
// their frames, passes on one-finger taps and presses what the scene's buttons and the race press.
using System;
using System.Drawing;
using UnityEngine;

public static class Example {
	public static StartTouch title;
	public static MapSelector selector;
	public static ScoreListener listener;
	public static RoundOver round;

	public static void Main (string[] args) {
		Open("title");
		Console.WriteLine("Title: " + title.text.text);
		Tap(title.background);
		Console.WriteLine("Title: " + title.text.text + "; loaded " + Application.loadedLevelName);
		ShowMap();
		selector.ToMap();
		selector.StartRace();
		Console.WriteLine("Loaded " + Application.loadedLevelName);
		Engine.Frame();
		Race(float.Parse(args[0]));
		Console.WriteLine("Score " + round.myscore.text + ", prize " + round.prize.text + ", best " + round.highestscore.text);
		Tap(round.continue_button);
		Console.WriteLine("Loaded " + Application.loadedLevelName);
		ShowMap();
		selector.NextMap();
		ShowMap();
	}

	public static void Open (string level) {
		Application.loader = Build;
		Application.LoadLevel(level);
		Engine.Frame();
	}

	public static void Race (float score) {
		listener.overall = score;
		Engine.Frame();
		round.Round_Over();
	}

	public static void Tap (GUITexture button) => Tap(button.pixelInset.Location);

	public static void Tap (PointF at) {
		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = at } };
		Engine.Frame();
		Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = at } };
		Engine.Frame();
	}

	static void ShowMap () {
		Engine.Frame();
		Console.WriteLine("Map: " + selector.mapname.text + ", best " + selector.highscore.text + ", "
			+ (selector.tounlock.activeSelf ? selector.tounlock.GetComponent<TextMesh>().text : "available"));
	}

	static T Add<T> (string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	static GUITexture Button (string name, float x) {
		var button = Add<GUITexture>(name);
		button.pixelInset = new RectangleF(x, 0, 100, 50);
		return button;
	}

	static void Build (string level) {
		if(level == "title") {
			title = Add<StartTouch>("Title");
			title.background = Button("Background", 0);
			title.background.pixelInset.Width = 800;
			title.text = Add<GUIText>("Text");
			title.text.text = "Tap to start";
		}
		else if(level == "factory3") {
			var Menu = Add<menu>("Menu");
			Menu.previousmap = Button("Previous", 0);
			Menu.nextmap = Button("Next", 700);
			Menu.startracetexture = Button("Start Race", 350);
			Menu.mapselectorbar = new GameObject("Map Selector Bar");
			Menu.camera_ = new GameObject("Camera");
			selector = Add<MapSelector>("Map Selector");
			selector.mapname = Add<TextMesh>("Map Name");
			selector.highscore = Add<TextMesh>("Best");
			selector.tounlock = Add<TextMesh>("To Unlock").gameObject;
			selector.maps = new MapSelector.Maps[5];
			for(int i = 0; i < 5; i++)
				selector.maps[i] = new MapSelector.Maps { map_name = "Map " + (i + 1), scene_name = "race" + (i + 1), available = i == 0, to_unlock_next = 1000 * (i + 1) };
		}
		else if(level == "loadscreen") {
			Application.LoadLevel(PlayerPrefs.GetString("level"));
		}
		else {
			listener = Add<ScoreListener>("Score Listener");
			Add<CarSpawner>("Car Spawner").car = new GameObject("Car");
			new GameObject("DashBoard");
			new GameObject("Pause Menu");
			round = Add<RoundOver>("Round Over");
			round.roundover = new GameObject("Round Over Panel");
			round.gui = new GameObject("Gui");
			round.myscore = Add<GUIText>("My Score");
			round.prize = Add<GUIText>("Prize");
			round.highestscore = Add<GUIText>("Best");
			round.continue_button = Button("Continue", 450);
			round.leaderboard = Button("Leaderboard", 250);
			round.leaderboardID = "board";
		}
	}
}
