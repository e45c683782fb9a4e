/*
 * Checks the level flow that GameManagerScript, MainScript and GameManager run: setting up a
 * level's objective, camera, clocks and counters, spawning its soldiers, waiting for OK, and
 * ending it once in success or failure with an ad, stopped time and, on a win, an unlock. Tests
 * start from Level or load the gameplay scene after presetting StaticVariables, then run time and
 * read texts, shown objects and shared counters.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Game;
using static Scenes;

public class LevelTests
{
	static GameManagerScript Goals => Find ("CameraPlayer").GetComponent<GameManagerScript> ();

	static MainScript Hud => Find ("CameraPlayer").GetComponent<MainScript> ();

	[Fact]
	public void LevelStartSetsObjectiveCameraAndClockThenWaitsForOk ()
	{
		Fresh ();
		StaticVariables.levelId = 2;
		// The level start is expected to clear this pause flag and the game-over flag once OK is
		// pressed.
		StaticVariables.isGamePause = true;
		Load ("GamePlaygunshipbattletrain");
		Frame ();
		Assert.Equal ("Kill 8  Ground Soldiers", Game.Text ("ObjectiveText"));
		SmoothFollowCS follow = Find ("CameraPlayer").GetComponent<SmoothFollowCS> ();
		// Level 2 sets its objective text, the follow camera's distance and height, and a 120 s
		// clock; the objective screen appears within 0.75 s.
		Assert.Equal ((10.88f, 3.3f), (follow.distance, follow.height));
		Assert.InRange (Hud.targetTime, 119.9f, 120f);
		Assert.True (Shown ("Cars"));
		Assert.False (Shown ("PlayButton") || Shown ("MapCamera") || Shown ("ObjectiveScreen"));
		Run (0.75f);
		Assert.True (Shown ("ObjectiveScreen"));
		StaticVariables.isGameOver = true;
		GameManager.Instance.OkClickListener ();
		Assert.False (Shown ("ObjectiveScreen") || StaticVariables.isGamePause || StaticVariables.isGameOver);
		Assert.True (Shown ("PlayButton") && Shown ("MapCamera"));
	}

	[Fact]
	public void LevelGoalsSeedTotalsAndSpawnASoldierAtEachPoint ()
	{
		Fresh ();
		StaticVariables.levelId = 3;
		StaticVariables.PlayerHealth = 7;
		StaticVariables.SoldierDeathCount = 4;
		Load ("GamePlaygunshipbattletrain");
		// Before the first frame, an inactive bridge and two spawn points under level 3's slot are
		// put in, for the level start to show and fill.
		Goals.Level3 = new[] { Make ("Bridge", null, false) };
		Make ("SpawnPoint", Goals.Positions [2].gameObject).transform.position = new Vector3 (5, 0, 9);
		Make ("SpawnPoint", Goals.Positions [2].gameObject);
		Frame ();
		// The start resets the preset health and death count to 100 and 0, and seeds 6 soldiers, 1
		// car and a 190 s clock.
		Assert.Equal ((100f, 6, 0, 1, 0), (StaticVariables.PlayerHealth, StaticVariables.TotalSoldier,
			StaticVariables.SoldierDeathCount, StaticVariables.TotalCars, StaticVariables.CarDestroyCount));
		Assert.InRange (StaticVariables.targetTime, 189.9f, 190f);
		Assert.True (Shown ("Bridge") && Shown ("EndPoint3"));
		Assert.Equal (("0/6", "0/1"), (Game.Text ("SoldierCount"), Game.Text ("CarCount")));
		Assert.False (Shown ("HeliCounter"));
		var soldiers = new List<Vector3> ();
		// Each soldier found is deactivated so the next search finds another; one soldier stands
		// at each spawn point, the second at the origin where it was left.
		for (GameObject s; (s = GameObject.FindWithTag ("Enemy")) != null; s.SetActive (false))
			soldiers.Add (s.transform.position);
		Assert.Equal (new[] { new Vector3 (5, 0, 9), Vector3.zero }, soldiers);
	}

	[Fact]
	public void WinningShowsSuccessOnceAndUnlocksOnlyFromTheHighestLevel ()
	{
		foreach (int unlocked in new[] { 1, 3 }) {
			Level (1);
			// Playing level 1 with 1 unlocked unlocks level 2; with 3 unlocked nothing changes.
			PlayerPrefs.SetInt ("UnlockedLevels", unlocked);
			int ads = AdMob.interstitials;
			// Five kills meet level 1's goal; success shows within 0.5 s with one interstitial and
			// time stopped.
			StaticVariables.SoldierDeathCount = 5;
			Run (0.5f);
			Assert.True (Shown ("SuccessScreen"));
			Assert.False (Shown ("FailScreen") || Shown ("PlayButton"));
			Assert.Equal ((ads + 1, 0f), (AdMob.interstitials, Time.timeScale));
			Assert.Equal (unlocked == 1 ? 2 : 3, PlayerPrefs.GetInt ("UnlockedLevels"));
		}
	}

	[Fact]
	public void TimeHealthOrTheEndPointFailTheLevelOnce ()
	{
		// Running out of time, health reaching 0, and the player touching the end point each fail
		// level 1.
		var causes = new System.Action[] {
			() => StaticVariables.targetTime = 0,
			() => StaticVariables.PlayerHealth = 0,
			() => Make ("Player").AddComponent<EndPointColliderScript> ().SendMessage ("OnCollisionEnter",
				new Collision { gameObject = Make ("End", null, true, "EndPoint") }),
		};
		foreach (System.Action cause in causes) {
			Level (1);
			int ads = AdMob.interstitials;
			cause ();
			Run (0.5f);
			Assert.True (Shown ("FailScreen"));
			Assert.False (Shown ("SuccessScreen") || Shown ("PlayButton") || Shown ("MapCamera"));
			// Each failure shows one interstitial, stops time and unlocks nothing.
			Assert.Equal ((ads + 1, 0f, 1), (AdMob.interstitials, Time.timeScale, PlayerPrefs.GetInt ("UnlockedLevels")));
		}
		// Restart clears the fail screen within one second.
		Find ("Script").GetComponent<PauseMenuButtons> ().RestartPressed ();
		Run (1);
		Assert.False (Shown ("FailScreen"));
	}

	[Fact]
	public void HelicopterCounterShowsFromLevelFiveAndCarCounterSkipsIt ()
	{
		Level (5);
		// From level 5 the helicopter counter shows and the car counter hides; level 2 shows
		// neither.
		Assert.Equal ("0/1", Game.Text ("HeliCount"));
		Assert.False (Shown ("CarCounter"));
		Level (2);
		Assert.False (Shown ("HeliCounter") || Shown ("CarCounter"));
	}

	[Fact]
	public void HudShowsTheLevelsControlsOnlyWithNoOverlay ()
	{
		Level (1);
		Frame ();
		Assert.True (Shown ("TrainControls") && Shown ("PauseButtons") && Shown ("TimeImage"));
		Assert.False (Shown ("Controls") || Shown ("ForkCamera"));
		Find ("PauseButton").SetActive (false);
		// With the pause menu open, every control panel and the clock image hide.
		Object.FindObjectOfType<PauseMenuButtons> ().PausePressed ();
		Frame ();
		foreach (string control in new[] { "TrainControls", "PauseButtons", "TimeImage", "Controls", "CraneButton" })
			Assert.False (Shown (control));
		Level (5);
		Frame ();
		Assert.True (Shown ("ForkCamera") && Shown ("ForkButton") && Shown ("Controls"));
		Level (7);
		// On level 7, changed controls hide the fork camera and the usual controls.
		StaticVariables.ControlsChanged = true;
		Frame ();
		Assert.False (Shown ("ForkCamera") || Shown ("Controls"));
	}

	[Fact]
	public void ClocksShowMinutesAndSecondsAndFreezeUnderAnOverlay ()
	{
		Level (1);
		Hud.targetTime = 125.7f;
		StaticVariables.targetTime = 59.95f;
		Frame ();
		// Clocks show whole minutes and seconds: 125.7 s, one frame later, shows 02:05 and 59.95 s
		// shows 00:59.
		Assert.Equal (("02:05", "00:59"), (Game.Text ("TimeText"), Game.Text ("SharedTimeText")));
		GameManager.Instance.ObjectiveScreen.SetActive (true);
		float frozen = Hud.targetTime;
		// The objective screen freezes the level clock, while the shared clock still loses one
		// second.
		Run (1);
		Assert.Equal (frozen, Hud.targetTime);
		Assert.InRange (StaticVariables.targetTime, 58.9f, 59f);
	}

	[Fact]
	public void ClockAtZeroShowsTheFailPanelOneSecondLater ()
	{
		Level (1);
		// A long shared clock keeps it from ending the level first.
		StaticVariables.targetTime = 100;
		Hud.targetTime = 0.01f;
		// The level clock stops at 00:00 and the fail screen follows between 0.9 and 1.1 s with
		// time stopped.
		Run (0.9f);
		Assert.Equal ("00:00", Game.Text ("TimeText"));
		Assert.False (Shown ("FailScreen"));
		Run (0.2f);
		Assert.True (Shown ("FailScreen"));
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void HealthBarFollowsHealthWhileAboveZero ()
	{
		Level (1);
		StaticVariables.PlayerHealth = 40;
		Frame ();
		// The bar's width is health over 100: 40 gives 0.4; at -5 it keeps its last value.
		Assert.Equal (0.4f, Find ("HealthBar").transform.localScale.x);
		StaticVariables.PlayerHealth = -5;
		Frame ();
		Assert.Equal (0.4f, Find ("HealthBar").transform.localScale.x);
	}
}
