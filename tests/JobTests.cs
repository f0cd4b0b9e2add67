/*
 * Exercises the game's scripts through Example's helpers and the stub engine, checking script
 * fields, the stub's log, PlayerPrefs and the loaded level name. Each test opens a level, which
 * clears Engine.scene, then drives taps, selector calls or Race. It runs Engine.Frame wherever a
 * script must react before the check. The constructor empties PlayerPrefs and the log, so asserts
 * that compare the whole log see only this test's lines.
 */
using UnityEngine;
using Xunit;
using static Example;

// One class: the engine's state is static, so the tests run one at a time.
public class JobTests {
	public JobTests () {
		PlayerPrefs.DeleteAll();
		Engine.log.Clear();
	}

	static menu Menu => selector.Menu;
	/// <summary>
	/// The hint is the TextMesh that Build attached to the tounlock object.
	/// </summary>
	static string Hint => selector.tounlock.GetComponent<TextMesh>().text;

	// Two fingers, a finger still down, a tap off the button.
	static void TouchesThatDoNothing (GUITexture button) {
		var up = new Touch { phase = TouchPhase.Ended, position = button.pixelInset.Location };
		Input.touches = new[] { up, up };
		Engine.Frame();
		// with copies the struct and changes only the phase.
		Input.touches = new[] { up with { phase = TouchPhase.Stationary } };
		Engine.Frame();
		Input.touches = new[] { up with { position = new(-1, -1) } };
		Engine.Frame();
	}

	[Fact]
	public void TheTitleStartsTheServicesAndItsAnimation () {
		Open("title");
		// The whole log is compared in order, so any extra or reordered line fails the test.
		Assert.Equal(new[] { "activate play games", "sign in", "play default", "cache chartboost" }, Engine.log);
	}

	[Fact]
	public void TapToStartLoadsTheMenu () {
		Open("title");
		Tap(title.background);
		Assert.Equal("Loading...", title.text.text);
		Assert.Contains("activity indicator", Engine.log);
		Assert.Equal("factory3", Application.loadedLevelName);
	}

	[Fact]
	public void TheMenuOpensOnTheFirstMap () {
		PlayerPrefs.SetInt("race1highscore", 700);
		Open("factory3");
		Assert.Equal("Map 1", selector.mapname.text);
		Assert.Equal("700", selector.highscore.text);
		Assert.False(Menu.previousmap.enabled);
	}

	[Fact]
	public void NextAndPreviousStepThroughTheMapsAndStopAtTheEnds () {
		PlayerPrefs.SetInt("race1highscore", 1000);
		Open("factory3");
		selector.NextMap();
		Assert.Equal("Map 2", selector.mapname.text);
		Assert.Equal("0", selector.highscore.text);
		Assert.True(selector.maps[1].available);
		// From Map 2, three steps reach index 4, the last of five maps; the extra step and the
		// five steps back test both ends.
		for(int i = 0; i < 3; i++)
			selector.NextMap();
		Assert.False(Menu.nextmap.enabled);
		selector.NextMap();
		for(int i = 0; i < 5; i++)
			selector.PreviousMap();
		Assert.False(Menu.previousmap.enabled);
	}

	[Fact]
	public void TheCameraMovesToAndFromTheMaps () {
		Open("factory3");
		selector.ToMap();
		selector.FromMap();
		Assert.Equal(new[] { "play tomap", "play frommap" }, Engine.log);
	}

	[Fact]
	public void StartRaceLoadsTheChosenMap () {
		Open("factory3");
		selector.StartRace();
		Assert.Equal("race1", Application.loadedLevelName);
	}

	[Fact]
	public void TheRaceStartsWithThePanelHiddenAndTheAdsCached () {
		Open("race1");
		Assert.False(round.roundover.activeSelf);
		Assert.Equal(new[] { "cache chartboost", "cache adbuddiz" }, Engine.log);
	}

	[Fact]
	public void ABestRoundIsShownReportedStoredAndUnlocksTheNextMap () {
		Open("race1");
		// A score of 2345.6 is expected to show as 2346, but to be stored, shown as best and
		// reported as 2345.
		Race(2345.6f);
		Assert.False(round.gui.activeSelf);
		Assert.True(round.roundover.activeSelf);
		Assert.Null(GameObject.Find("DashBoard") ?? GameObject.Find("Pause Menu") ?? GameObject.Find("Car"));
		Assert.Equal("2346", round.myscore.text);
		Assert.Equal("$234", round.prize.text);
		Assert.Equal("2345", round.highestscore.text);
		Assert.Contains("report 2345 board", Engine.log);
		Open("factory3");
		Assert.Equal("2345", selector.highscore.text);
		selector.NextMap();
		Assert.True(selector.maps[1].available);
	}

	[Fact]
	public void TheRoundAddsItsPrizeAndOneAdOnce () {
		PlayerPrefs.SetInt("Money", 100);
		Open("race1");
		Race(2345);
		round.AddMoney();
		// The 100 already held plus the $234 prize from 2345 gives 334.
		Assert.Equal(334, PlayerPrefs.GetInt("Money"));
		Assert.Single(Engine.log, "adbuddiz ad");
	}

	[Fact]
	public void OnlyAnAvailableMapCanBeStarted () {
		Open("factory3");
		// maps[1] was built unavailable, so Map 2 can't be started.
		selector.NextMap();
		Engine.Frame();
		Assert.False(Menu.startracetexture.enabled);
		Assert.True(selector.tounlock.activeSelf);
		Assert.Equal("Beat 1000 to unlock!", Hint);
		selector.PreviousMap();
		Engine.Frame();
		Assert.True(Menu.startracetexture.enabled);
		Assert.False(selector.tounlock.activeSelf);
	}

	[Fact]
	public void MapsAfterTheFourthAskForThePurchase () {
		Open("factory3");
		for(int i = 0; i < 4; i++) {
			// The loop makes maps 2 to 5 available and ends on Map 5.
			selector.maps[i + 1].available = true;
			selector.NextMap();
			Engine.Frame();
		}
		Assert.True(selector.tounlock.activeSelf);
		Assert.Equal("Purchase Full Version!", Hint);
		Assert.True(Menu.startracetexture.enabled);
		selector.StartRace();
		Assert.Contains(Engine.log, line => line.StartsWith("open "));
		Assert.Equal("factory3", Application.loadedLevelName);
	}

	[Fact]
	public void AnEqualBestIsNotReportedAndACachedChartboostAdIsShown () {
		PlayerPrefs.SetInt("race1highscore", 2000);
		Open("race1");
		// The stub's showInterstitial sets cached back to false once the ad is shown.
		ChartboostSDK.Chartboost.cached = true;
		Race(2000);
		Assert.Equal("2000", round.highestscore.text);
		Assert.DoesNotContain("report 2000 board", Engine.log);
		Assert.Contains("chartboost ad", Engine.log);
		Assert.DoesNotContain("adbuddiz ad", Engine.log);
	}

	[Fact]
	public void TheRoundOverButtonsOpenTheLeaderboardAndContinue () {
		Open("race1");
		Race(100);
		Tap(round.leaderboard);
		Assert.Contains("leaderboard board", Engine.log);
		// timeScale is set to 0 so the tap must set it back to 1.
		Time.timeScale = 0;
		Tap(round.continue_button);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("factory3", Application.loadedLevelName);
	}

	[Fact]
	public void OnlyAOneFingerTapOnAShownButtonActs () {
		Open("title");
		TouchesThatDoNothing(title.background);
		Assert.Equal("title", Application.loadedLevelName);
		Open("race1");
		// Before Race, the continue button is expected to do nothing, so the level stays race1.
		Tap(round.continue_button);
		Race(100);
		TouchesThatDoNothing(round.continue_button);
		Assert.Equal("race1", Application.loadedLevelName);
	}
}
