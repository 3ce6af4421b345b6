/*
 * Checks the level-select scene. Each test starts at the menu, since Play's constructor opens the
 * game, and drives it with the example's input lines. The tests then read positions, loaded level
 * names and console output.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelSelectTests : Play {
	/// <summary>
	/// Returns lvl1 to lvl18 in order, with null for any that is not active in the scene.
	/// </summary>
	static GameObject[] Buttons() => Enumerable.Range(1, 18).Select(i => GameObject.Find("lvl" + i)).ToArray();

	[Fact]
	public void OpeningBouncesEveryButtonAndLoadsAnInterstitial() {
		Do("click menu levels");
		var before = Buttons().Select(b => b.transform.position).ToArray();
		Do("wait 0.3");
		Assert.All(Buttons().Zip(before), p => Assert.NotEqual(p.Second, p.First.transform.position));
		Assert.True(GoogleMobileAdsDemoScript.instance.interstitial.IsLoaded());
	}

	[Fact]
	public void OpeningWithNoAdObjectStillBouncesAndMakesOne() {
		Host.Load("levels");
		// Loading straight through Host.Load skips the menu, yet the frames must print nothing and
		// leave exactly one Plugin-tagged object.
		Assert.Equal("", Do("wait 0.3"));
		Assert.NotEqual(3, At("lvl1").y);
		Assert.Single(GameObject.FindGameObjectsWithTag("Plugin"));
	}

	[Fact]
	public void BackKeyGoesToTheMenu() {
		Do("click menu levels", "key Escape");
		Assert.Equal("start", Application.loadedLevelName);
	}

	[Fact]
	public void LevelButtonSpinsPlaysSplashThenLoadsItsLevel() {
		Do("click menu levels");
		Assert.Contains("Play splash", Do("click lvl3 lvl", "wait 0.1"));
		Assert.NotEqual(0, GameObject.Find("lvl3").transform.rotation.eulerAngles.y);
		Assert.Equal("levels", Application.loadedLevelName);
		Do("wait 0.4");
		Assert.Equal("lvl3", Application.loadedLevelName);
	}

	[Fact]
	public void NamedButtonsLoadAtOnce() {
		Do("click menu levels", "click lvl3 start");
		Assert.Equal("lvl3", Application.loadedLevelName);
		Do("key Escape", "click lvl1 lvl17");
		Assert.Equal("lvl17", Application.loadedLevelName);
	}

	[Fact]
	public void NextButtonShowsTheInterstitialOnlyAfterAdLevels() {
		Do("click menu levels", "click lvl3 start");
		// Going from lvl3 to lvl4 must show the loaded ad just before the load, and going from
		// lvl4 to lvl5 must show none.
		Assert.EndsWith("Interstitial ad interstitial shown\nLoadLevel lvl4\n", Do("click lvl4 lvl", "wait 0.6"));
		Assert.DoesNotContain("Interstitial", Do("click lvl5 lvl", "wait 0.6"));
		Assert.Equal("lvl5", Application.loadedLevelName);
	}
}
