// The start: it does the engine's part and builds each scene as the scene would.
using System;
using System.Drawing;
using UnityEngine;

/// <summary>
/// The fields point at scripts Build made; a load empties Engine.scene but not these fields, so
/// they still reach the old objects.
/// </summary>
public static class Example {
	public static StartTouch title;
	public static MapSelector selector;
	public static ScoreListener listener;
	public static RoundOver round;

	/// <summary>
	/// Main needs args[0], the race score; it throws if the argument is missing or float.Parse
	/// can't read it.
	/// </summary>
	public static void Main (string[] args) {
		Open("title");
		Console.WriteLine("title: " + title.text.text);
		Tap(title.background);
		Console.WriteLine("title: " + title.text.text);
		ShowMap();
		selector.ToMap();
		selector.StartRace();
		Race(float.Parse(args[0]));
		Console.WriteLine(Application.loadedLevelName + ": score " + round.myscore.text + ", prize " + round.prize.text + ", best " + round.highestscore.text);
		Tap(round.continue_button);
		ShowMap();
		selector.NextMap();
		ShowMap();
	}

	public static void Open (string level) {
		// LoadLevel calls loader, so loader is set first; the frame then runs Start on the scripts
		// Build just added.
		Application.loader = Build;
		Application.LoadLevel(level);
		Engine.Frame();
	}

	public static void Race (float score) {
		// overall is set before the frame so the scripts can read it; Round_Over is then called
		// directly.
		listener.overall = score;
		Engine.Frame();
		round.Round_Over();
	}

	public static void Tap (GUITexture button) {
		// Location is the top-left corner, which RectangleF.Contains counts as inside the
		// rectangle; Frame clears the touch afterwards.
		Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = button.pixelInset.Location } };
		Engine.Frame();
	}

	static void ShowMap () {
		// Scripts added by a load inside Update miss that frame, because Frame takes its list of
		// scripts first, so this frame starts them before their texts are read.
		Engine.Frame();
		Console.WriteLine(Application.loadedLevelName + ": " + selector.mapname.text + ", best " + selector.highscore.text + ", "
			+ (selector.tounlock.activeSelf ? selector.tounlock.GetComponent<TextMesh>().text : "available"));
	}

	static T Add<T> () where T : Component, new() => new GameObject().AddComponent<T>();

	/// <summary>
	/// Buttons are 100 by 50; Contains leaves out the right edge, so buttons at x 250, 350 and 450
	/// don't overlap.
	/// </summary>
	static GUITexture Button (float x) {
		var button = Add<GUITexture>();
		button.pixelInset = new RectangleF(x, 0, 100, 50);
		return button;
	}

	/// <summary>
	/// Any other name, such as race1, builds the race scene.
	/// </summary>
	static void Build (string level) {
		if(level == "title") {
			title = Add<StartTouch>();
			title.background = Button(0);
			title.text = Add<GUIText>();
			title.text.text = "Tap to start";
		}
		else if(level == "factory3") {
			var Menu = Add<menu>();
			Menu.previousmap = Button(0);
			Menu.nextmap = Button(700);
			Menu.startracetexture = Button(350);
			Menu.mapselectorbar = new GameObject();
			Menu.camera_ = new GameObject();
			selector = Add<MapSelector>();
			selector.mapname = Add<TextMesh>();
			selector.highscore = Add<TextMesh>();
			selector.tounlock = Add<TextMesh>().gameObject;
			// Only Map 1 (race1, to_unlock_next 1000) starts available; Map 5 uses race5 and 5000.
			selector.maps = new MapSelector.Maps[5];
			for(int i = 0; i < 5; i++)
				selector.maps[i] = new MapSelector.Maps { map_name = "Map " + (i + 1), scene_name = "race" + (i + 1), available = i == 0, to_unlock_next = 1000 * (i + 1) };
		}
		else if(level == "loadscreen")
			Application.LoadLevel(PlayerPrefs.GetString("level"));
		else {
			listener = Add<ScoreListener>();
			Add<CarSpawner>().car = new GameObject("Car");
			new GameObject("DashBoard");
			new GameObject("Pause Menu");
			round = Add<RoundOver>();
			round.roundover = new GameObject();
			round.gui = new GameObject();
			round.myscore = Add<GUIText>();
			round.prize = Add<GUIText>();
			round.highestscore = Add<GUIText>();
			round.continue_button = Button(450);
			round.leaderboard = Button(250);
			round.leaderboardID = "board";
		}
	}
}
