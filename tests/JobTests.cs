using System.Drawing;
using ChartboostSDK;
using UnityEngine;
using Xunit;
using static Example;

// The engine's state is static, as Unity's is: the tests of this one class run one at a time, each
// from fresh state.
public class JobTests {
	public JobTests () {
		PlayerPrefs.DeleteAll();
		Engine.log.Clear();
		Chartboost.cached = false;
		Time.timeScale = 1;
	}

	static string Hint => selector.tounlock.GetComponent<TextMesh>().text;

	[Fact]
	public void TapToStartLoadsTheMenu () {
		Open("title");
		Tap(title.background);
		Assert.Equal("Loading...", title.text.text);
		Assert.Contains("activity indicator", Engine.log);
		Assert.Equal("factory3", Application.loadedLevelName);
	}

	[Fact]
	public void ABestRoundIsStoredAndShownInTheMenu () {
		Open("race1");
		Race(2345.6f);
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
		Assert.Equal(334, PlayerPrefs.GetInt("Money"));
		Assert.Single(Engine.log, "adbuddiz ad");
	}

	[Fact]
	public void OnlyAnAvailableMapCanBeStarted () {
		Open("factory3");
		selector.NextMap();
		Engine.Frame();
		Assert.False(selector.Menu.startracetexture.enabled);
		Assert.True(selector.tounlock.activeSelf);
		Assert.Equal("Beat 1000 to unlock!", Hint);
		selector.PreviousMap();
		Engine.Frame();
		Assert.True(selector.Menu.startracetexture.enabled);
		Assert.False(selector.tounlock.activeSelf);
	}

	[Fact]
	public void MapsAfterTheFourthAskForThePurchase () {
		Open("factory3");
		foreach(var map in selector.maps)
			map.available = true;
		for(int i = 0; i < 4; i++) {
			selector.NextMap();
			Engine.Frame();
		}
		Assert.True(selector.tounlock.activeSelf);
		Assert.Equal("Purchase Full Version!", Hint);
		Assert.True(selector.Menu.startracetexture.enabled);
		selector.StartRace();
		Assert.Contains(Engine.log, line => line.StartsWith("open "));
		Assert.Equal("factory3", Application.loadedLevelName);
	}
}
