using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SplashLoadsTheMainMenuAfterOneSecond ()
	{
		Game.Fresh ();
		Time.timeScale = 0;
		Game.Load ("Splash");
		Assert.True (AdNetwork.loaded);
		Scenes.Run (0.9f);
		Assert.Equal ("Splash", Application.loadedLevelName);
		Scenes.Run (0.2f);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void LevelGridUnlocksTheFirstLevelsAndLoadsOnlyThose ()
	{
		Game.Fresh ();
		PlayerPrefs.SetInt ("UnlockedLevels", 3);
		int ads = StartAppShowScript.interstitials;
		Game.Load ("levelSelection");
		Assert.Equal (ads + 1, StartAppShowScript.interstitials);
		Transform levels = Game.Find ("Levels").transform;
		for (int i = 0; i < 10; i++)
			Assert.Equal (i >= 3, levels.GetChild (i).GetChild (0).gameObject.activeSelf);
		LevelSelectionScript grid = Object.FindObjectOfType<LevelSelectionScript> ();
		grid.Level4 ();
		Scenes.Run (0.1f);
		Assert.Equal ("levelSelection", Application.loadedLevelName);
		Assert.False (grid.LoadingScreen.activeSelf);
		grid.Level3 ();
		Assert.True (grid.LoadingScreen.activeSelf);
		Scenes.Run (0.1f);
		Assert.Equal (3, StaticVariables.levelId);
		Assert.Equal ("GamePlaygunshipbattletrain", Application.loadedLevelName);
	}
}
