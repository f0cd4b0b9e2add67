using ChartboostSDK;
using UnityEngine;
using Xunit;

// The engine's state is static, as Unity's is: the tests of this one class run one at a time, each
// from fresh state.
public class JobTests {
	public JobTests () {
		PlayerPrefs.DeleteAll();
		Engine.log.Clear();
		Chartboost.cached = false;
		Time.timeScale = 1;
	}

	[Fact]
	public void TapToStartLoadsTheMenu () {
		Example.Open("title");
		Example.Tap(Example.title.background);
		Assert.Equal("Loading...", Example.title.text.text);
		Assert.Contains("activity indicator", Engine.log);
		Assert.Equal("factory3", Application.loadedLevelName);
	}
}
