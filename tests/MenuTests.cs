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
		Game.Frame ();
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
		Game.Frame ();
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

	[Fact]
	public void MainMenuKeepsProgressAndOpensLevelSelectionAndStoreLinks ()
	{
		Game.Fresh ();
		Game.Load ("MainMenu");
		Game.Frame ();
		Assert.Equal (1, PlayerPrefs.GetInt ("UnlockedLevels"));
		PlayerPrefs.SetInt ("UnlockedLevels", 4);
		Game.Load ("MainMenu");
		Game.Frame ();
		Assert.Equal (4, PlayerPrefs.GetInt ("UnlockedLevels"));
		MainMenuScript menu = Object.FindObjectOfType<MainMenuScript> ();
		menu.RateGame ();
		Assert.Equal (AdNetwork.rateUsLink (), Application.openedURL);
		menu.MoreGame ();
		Assert.Equal (AdNetwork.moreAppsLink (), Application.openedURL);
		menu.PlayGame ();
		Assert.True (Game.Shown ("LoadingImage"));
		Scenes.Run (0.9f);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Scenes.Run (0.2f);
		Assert.Equal ("levelSelection", Application.loadedLevelName);
	}

	static LevelSelection Carousel (int unlocked)
	{
		Game.Fresh ();
		PlayerPrefs.SetInt ("UnlockedLevels", unlocked);
		LevelSelection carousel = Scenes.Make ("Carousel").AddComponent<LevelSelection> ();
		carousel.Levels = new Sprite[10];
		for (int i = 0; i < 10; i++)
			carousel.Levels [i] = new Sprite { name = "Level" + (i + 1) };
		carousel.sp = Scenes.Make ("Preview").AddComponent<Image> ();
		carousel.LevelNo = Scenes.Make ("LevelNo").AddComponent<Text> ();
		carousel.loadingIMg = Scenes.Make ("Loading");
		carousel.farBtn = Scenes.Make ("Forward");
		carousel.BackBtn = Scenes.Make ("Back");
		carousel.LockBtn = Scenes.Make ("Lock");
		carousel.SelectBtn = Scenes.Make ("Select");
		Game.Frame ();
		return carousel;
	}

	[Fact]
	public void CarouselStepsThroughLevelsAndPlaysTheShownOne ()
	{
		LevelSelection carousel = Carousel (2);
		Assert.Equal (("Level2", "Level  2"), (carousel.sp.overrideSprite.name, carousel.LevelNo.text));
		Assert.True (Game.Shown ("Select") && Game.Shown ("Back") && Game.Shown ("Forward"));
		Assert.False (Game.Shown ("Lock") || Game.Shown ("Loading"));
		carousel.FarwardPressed ();
		Game.Frame ();
		Assert.Equal (("Level3", "Level  3"), (carousel.sp.overrideSprite.name, carousel.LevelNo.text));
		Assert.True (Game.Shown ("Lock") && !Game.Shown ("Select"));
		carousel.BackwardPressed ();
		carousel.GamePlay ();
		Assert.False (Game.Shown ("Preview"));
		Assert.True (Game.Shown ("Loading"));
		Game.Frame ();
		Assert.Equal (("GamePlaygunshipbattletrain", 2), (Application.loadedLevelName, StaticVariables.levelId));
		Object.FindObjectOfType<PauseMenuButtons> ().MainMenuPressed ();
		Game.Frame ();
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void CarouselHidesBackAtTheFirstLevelAndForwardAtTheLast ()
	{
		LevelSelection carousel = Carousel (1);
		Assert.False (Game.Shown ("Back"));
		Assert.True (Game.Shown ("Forward"));
		for (int i = 1; i < 10; i++) {
			carousel.FarwardPressed ();
			Game.Frame ();
		}
		Assert.False (Game.Shown ("Forward"));
		Assert.True (Game.Shown ("Back"));
		carousel = Carousel (0);
		Assert.Null (carousel.sp.overrideSprite);
		Assert.Null (carousel.LevelNo.text);
		carousel.BackSlect ();
		Game.Frame ();
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void PauseStopsTimeUntilResumedAndTheMenuLoadsLevels ()
	{
		Game.Level (1);
		PauseMenuButtons pause = Object.FindObjectOfType<PauseMenuButtons> ();
		int ads = StartAppShowScript.interstitials;
		pause.PausePressed ();
		Assert.True (Game.Shown ("PauseScreen") && StaticVariables.isGamePause);
		Assert.False (Game.Shown ("PlayButton") || Game.Shown ("MapCamera"));
		Assert.Equal ((0f, ads + 1), (Time.timeScale, StartAppShowScript.interstitials));
		pause.ResumePressed ();
		Assert.False (Game.Shown ("PauseScreen") || StaticVariables.isGamePause);
		Assert.True (Game.Shown ("PlayButton") && Game.Shown ("MapCamera"));
		Assert.Equal (1f, Time.timeScale);
		GameObject before = Game.Find ("Script");
		pause.RestartPressed ();
		Game.Frame ();
		Assert.Equal ("GamePlaygunshipbattletrain", Application.loadedLevelName);
		Assert.False (before);
		Assert.True (Game.Find ("Script"));
		Object.FindObjectOfType<PauseMenuButtons> ().NextPressed ();
		Game.Frame ();
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
	}
}
