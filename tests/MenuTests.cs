/*
 * Exercises the splash, main menu, level grid, level carousel and pause menu scenes by loading
 * each one, stepping frames or simulated time, calling the same handler methods their buttons
 * would call, and checking the loaded scene name, the shown objects, PlayerPrefs and ad counters.
 * Every test, directly or through Carousel or Level, starts with Fresh, so the PlayerPrefs and
 * scene state it sets up are its own.
 */
using UnityEngine;
using Xunit;
using static Game;
using static Scenes;

public class MenuTests
{
	[Fact]
	public void SplashLoadsTheMainMenuAfterOneSecond ()
	{
		Fresh ();
		// Time scale is zeroed, yet the splash is still expected to advance, so its one-second
		// wait must not stall on scaled time.
		Time.timeScale = 0;
		AdNetwork.loaded = false;
		Load ("Splash");
		Frame ();
		Assert.True (AdNetwork.loaded);
		// The switch must come after 0.9 s but by 1.1 s, which brackets the one-second delay.
		Run (0.9f);
		Assert.Equal ("Splash", Application.loadedLevelName);
		Run (0.2f);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void LevelGridUnlocksTheFirstLevelsAndLoadsOnlyThose ()
	{
		Fresh ();
		PlayerPrefs.SetInt ("UnlockedLevels", 3);
		int ads = StartAppShowScript.interstitials;
		Load ("levelSelection");
		Frame ();
		Assert.Equal (ads + 1, StartAppShowScript.interstitials);
		Transform levels = Find ("Levels").transform;
		// With 3 unlocked, the first child of each grid entry is expected active only for indices
		// 3 to 9, the locked levels 4 to 10.
		for (int i = 0; i < 10; i++)
			Assert.Equal (i >= 3, levels.GetChild (i).GetChild (0).gameObject.activeSelf);
		LevelSelectionScript grid = Object.FindObjectOfType<LevelSelectionScript> ();
		// Level 4 is past the three unlocked, so the press must neither load a scene nor show the
		// loading screen.
		grid.Level4 ();
		Run (0.1f);
		Assert.Equal ("levelSelection", Application.loadedLevelName);
		Assert.False (grid.LoadingScreen.activeSelf);
		grid.Level3 ();
		Assert.True (grid.LoadingScreen.activeSelf);
		Run (0.1f);
		Assert.Equal (3, StaticVariables.levelId);
		Assert.Equal ("GamePlaygunshipbattletrain", Application.loadedLevelName);
	}

	[Fact]
	public void MainMenuKeepsProgressAndOpensLevelSelectionAndStoreLinks ()
	{
		Fresh ();
		Load ("MainMenu");
		Frame ();
		// A fresh run is expected to come out of the menu with level 1 unlocked, and a value
		// already saved (4) must survive a reload.
		Assert.Equal (1, PlayerPrefs.GetInt ("UnlockedLevels"));
		PlayerPrefs.SetInt ("UnlockedLevels", 4);
		Load ("MainMenu");
		Frame ();
		Assert.Equal (4, PlayerPrefs.GetInt ("UnlockedLevels"));
		MainMenuScript menu = Object.FindObjectOfType<MainMenuScript> ();
		menu.RateGame ();
		Assert.Equal (AdNetwork.rateUsLink (), Application.openedURL);
		menu.MoreGame ();
		Assert.Equal (AdNetwork.moreAppsLink (), Application.openedURL);
		menu.PlayGame ();
		Assert.True (Shown ("LoadingImage"));
		// The same 0.9 s and 0.2 s steps bracket a one-second delay before level selection loads.
		Run (0.9f);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Run (0.2f);
		Assert.Equal ("levelSelection", Application.loadedLevelName);
	}

	static LevelSelection Carousel (int unlocked)
	{
		Fresh ();
		PlayerPrefs.SetInt ("UnlockedLevels", unlocked);
		// This capitalised scene name is the carousel, which is checked separately from the
		// "levelSelection" grid above.
		Load ("LevelSelection");
		Frame ();
		return Object.FindObjectOfType<LevelSelection> ();
	}

	[Fact]
	public void CarouselStepsThroughLevelsAndPlaysTheShownOne ()
	{
		LevelSelection carousel = Carousel (2);
		// Opening with 2 unlocked shows the highest unlocked level; the label has two spaces after
		// "Level".
		Assert.Equal (("Level2", "Level  2"), (carousel.sp.overrideSprite.name, carousel.LevelNo.text));
		Assert.True (Shown ("Select") && Shown ("Back") && Shown ("Forward"));
		Assert.False (Shown ("Lock") || Shown ("Loading"));
		carousel.FarwardPressed ();
		Frame ();
		Assert.Equal (("Level3", "Level  3"), (carousel.sp.overrideSprite.name, carousel.LevelNo.text));
		// Level 3 is past the two unlocked, so the lock replaces the select button.
		Assert.True (Shown ("Lock") && !Shown ("Select"));
		carousel.BackwardPressed ();
		// Stepping back first means level 2 is played, as the next assertion checks through
		// levelId.
		carousel.GamePlay ();
		Assert.False (Shown ("Preview"));
		Assert.True (Shown ("Loading"));
		Frame ();
		Assert.Equal (("GamePlaygunshipbattletrain", 2), (Application.loadedLevelName, StaticVariables.levelId));
		Object.FindObjectOfType<PauseMenuButtons> ().MainMenuPressed ();
		Frame ();
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void CarouselHidesBackAtTheFirstLevelAndForwardAtTheLast ()
	{
		LevelSelection carousel = Carousel (1);
		Assert.False (Shown ("Back"));
		Assert.True (Shown ("Forward"));
		for (int i = 1; i < 10; i++) {
			// Nine presses from level 1 reach level 10, the last one.
			carousel.FarwardPressed ();
			Frame ();
		}
		Assert.False (Shown ("Forward"));
		Assert.True (Shown ("Back"));
		// An unlocked count of 11 is still expected to open on level 10.
		carousel = Carousel (11);
		Assert.Equal (("Level10", "Level  10"), (carousel.sp.overrideSprite.name, carousel.LevelNo.text));
		Assert.False (Shown ("Forward"));
		carousel = Carousel (0);
		Assert.Null (carousel.sp.overrideSprite);
		Assert.Null (carousel.LevelNo.text);
		carousel.BackSlect ();
		Frame ();
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void PauseStopsTimeUntilResumedAndTheMenuLoadsLevels ()
	{
		Level (1);
		PauseMenuButtons pause = Object.FindObjectOfType<PauseMenuButtons> ();
		int ads = StartAppShowScript.interstitials;
		pause.PausePressed ();
		Assert.True (Shown ("PauseScreen") && StaticVariables.isGamePause);
		Assert.False (Shown ("PlayButton") || Shown ("MapCamera"));
		Assert.Equal ((0f, ads + 1), (Time.timeScale, StartAppShowScript.interstitials));
		pause.ResumePressed ();
		Assert.False (Shown ("PauseScreen") || StaticVariables.isGamePause);
		Assert.True (Shown ("PlayButton") && Shown ("MapCamera"));
		Assert.Equal (1f, Time.timeScale);
		GameObject before = Find ("Script");
		pause.RestartPressed ();
		Frame ();
		Assert.Equal ("GamePlaygunshipbattletrain", Application.loadedLevelName);
		// Unity objects compare false once destroyed, so this proves the restart replaced the old
		// "Script" object.
		Assert.False (before);
		Assert.True (Find ("Script"));
		Object.FindObjectOfType<PauseMenuButtons> ().NextPressed ();
		Frame ();
		Frame ();
		Assert.Equal (("LevelSelection", "Level  1"), (Application.loadedLevelName, Game.Text ("LevelNo")));
	}
}
