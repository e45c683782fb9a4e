using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LevelTests
{
	static GameManagerScript Goals => Game.Find ("CameraPlayer").GetComponent<GameManagerScript> ();

	static MainScript Hud => Game.Find ("CameraPlayer").GetComponent<MainScript> ();

	[Fact]
	public void LevelStartSetsObjectiveCameraAndClockThenWaitsForOk ()
	{
		Game.Fresh ();
		StaticVariables.levelId = 2;
		StaticVariables.isGamePause = true;
		Game.Load ("GamePlaygunshipbattletrain");
		Game.Frame ();
		Assert.Equal ("Kill 8  Ground Soldiers", Game.Text ("ObjectiveText"));
		SmoothFollowCS follow = Game.Find ("CameraPlayer").GetComponent<SmoothFollowCS> ();
		Assert.Equal ((10.88f, 3.3f), (follow.distance, follow.height));
		Assert.InRange (Hud.targetTime, 119.9f, 120f);
		Assert.True (Game.Shown ("Cars"));
		Assert.False (Game.Shown ("PlayButton") || Game.Shown ("MapCamera") || Game.Shown ("ObjectiveScreen"));
		Scenes.Run (0.75f);
		Assert.True (Game.Shown ("ObjectiveScreen"));
		StaticVariables.isGameOver = true;
		GameManager.Instance.OkClickListener ();
		Assert.False (Game.Shown ("ObjectiveScreen") || StaticVariables.isGamePause || StaticVariables.isGameOver);
		Assert.True (Game.Shown ("PlayButton") && Game.Shown ("MapCamera"));
	}

	[Fact]
	public void LevelGoalsSeedTotalsAndSpawnASoldierAtEachPoint ()
	{
		Game.Fresh ();
		StaticVariables.levelId = 3;
		StaticVariables.PlayerHealth = 7;
		StaticVariables.SoldierDeathCount = 4;
		Game.Load ("GamePlaygunshipbattletrain");
		Goals.Level3 = new[] { Scenes.Make ("Bridge", null, false) };
		Scenes.Make ("SpawnPoint", Goals.Positions [2].gameObject).transform.position = new Vector3 (5, 0, 9);
		Scenes.Make ("SpawnPoint", Goals.Positions [2].gameObject);
		Game.Frame ();
		Assert.Equal ((100f, 6, 0, 1, 0), (StaticVariables.PlayerHealth, StaticVariables.TotalSoldier,
			StaticVariables.SoldierDeathCount, StaticVariables.TotalCars, StaticVariables.CarDestroyCount));
		Assert.InRange (StaticVariables.targetTime, 189.9f, 190f);
		Assert.True (Game.Shown ("Bridge") && Game.Shown ("EndPoint3"));
		Assert.Equal (("0/6", "0/1"), (Game.Text ("SoldierCount"), Game.Text ("CarCount")));
		Assert.False (Game.Shown ("HeliCounter"));
		var soldiers = new List<Vector3> ();
		for (GameObject s; (s = GameObject.FindWithTag ("Enemy")) != null; s.SetActive (false))
			soldiers.Add (s.transform.position);
		Assert.Equal (new[] { new Vector3 (5, 0, 9), Vector3.zero }, soldiers);
	}

	[Fact]
	public void WinningShowsSuccessOnceAndUnlocksOnlyFromTheHighestLevel ()
	{
		foreach (int unlocked in new[] { 1, 3 }) {
			Game.Level (1);
			PlayerPrefs.SetInt ("UnlockedLevels", unlocked);
			int ads = AdMob.interstitials;
			StaticVariables.SoldierDeathCount = 5;
			Scenes.Run (0.5f);
			Assert.True (Game.Shown ("SuccessScreen"));
			Assert.False (Game.Shown ("FailScreen") || Game.Shown ("PlayButton"));
			Assert.Equal ((ads + 1, 0f), (AdMob.interstitials, Time.timeScale));
			Assert.Equal (unlocked == 1 ? 2 : 3, PlayerPrefs.GetInt ("UnlockedLevels"));
		}
	}

	[Fact]
	public void TimeHealthOrTheEndPointFailTheLevelOnce ()
	{
		var causes = new System.Action[] {
			() => StaticVariables.targetTime = 0,
			() => StaticVariables.PlayerHealth = 0,
			() => Scenes.Make ("Player").AddComponent<EndPointColliderScript> ().gameObject.SendMessage ("OnCollisionEnter",
				new Collision { gameObject = Scenes.Make ("End", null, true, "EndPoint") }),
		};
		foreach (System.Action cause in causes) {
			Game.Level (1);
			int ads = AdMob.interstitials;
			cause ();
			Scenes.Run (0.5f);
			Assert.True (Game.Shown ("FailScreen"));
			Assert.False (Game.Shown ("SuccessScreen") || Game.Shown ("PlayButton") || Game.Shown ("MapCamera"));
			Assert.Equal ((ads + 1, 0f, 1), (AdMob.interstitials, Time.timeScale, PlayerPrefs.GetInt ("UnlockedLevels")));
		}
	}

	[Fact]
	public void HelicopterCounterShowsFromLevelFiveAndCarCounterSkipsIt ()
	{
		Game.Level (5);
		Assert.Equal ("0/1", Game.Text ("HeliCount"));
		Assert.False (Game.Shown ("CarCounter"));
		Game.Level (2);
		Assert.False (Game.Shown ("HeliCounter") || Game.Shown ("CarCounter"));
	}

	[Fact]
	public void HudShowsTheLevelsControlsOnlyWithNoOverlay ()
	{
		Game.Level (1);
		Game.Frame ();
		Assert.True (Game.Shown ("TrainControls") && Game.Shown ("PauseButtons") && Game.Shown ("TimeImage"));
		Assert.False (Game.Shown ("Controls") || Game.Shown ("ForkCamera"));
		Game.Find ("PauseButton").SetActive (false);
		Object.FindObjectOfType<PauseMenuButtons> ().PausePressed ();
		Game.Frame ();
		foreach (string control in new[] { "TrainControls", "PauseButtons", "TimeImage", "Controls", "CraneButton" })
			Assert.False (Game.Shown (control));
		Game.Level (5);
		Game.Frame ();
		Assert.True (Game.Shown ("ForkCamera") && Game.Shown ("ForkButton") && Game.Shown ("Controls"));
		Game.Level (7);
		StaticVariables.ControlsChanged = true;
		Game.Frame ();
		Assert.False (Game.Shown ("ForkCamera") || Game.Shown ("Controls"));
	}

	[Fact]
	public void ClocksShowMinutesAndSecondsAndFreezeUnderAnOverlay ()
	{
		Game.Level (1);
		Hud.targetTime = 125.7f;
		StaticVariables.targetTime = 59.95f;
		Game.Frame ();
		Assert.Equal (("02:05", "00:59"), (Game.Text ("TimeText"), Game.Text ("SharedTimeText")));
		GameManager.Instance.ObjectiveScreen.SetActive (true);
		float frozen = Hud.targetTime;
		Scenes.Run (1);
		Assert.Equal (frozen, Hud.targetTime);
		Assert.InRange (StaticVariables.targetTime, 58.9f, 59f);
	}

	[Fact]
	public void ClockAtZeroShowsTheFailPanelOneSecondLater ()
	{
		Game.Level (1);
		StaticVariables.targetTime = 100;
		Hud.targetTime = 0.01f;
		Scenes.Run (0.9f);
		Assert.Equal ("00:00", Game.Text ("TimeText"));
		Assert.False (Game.Shown ("FailScreen"));
		Scenes.Run (0.2f);
		Assert.True (Game.Shown ("FailScreen"));
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void HealthBarFollowsHealthWhileAboveZero ()
	{
		Game.Level (1);
		StaticVariables.PlayerHealth = 40;
		Game.Frame ();
		Assert.Equal (0.4f, Game.Find ("HealthBar").transform.localScale.x);
		StaticVariables.PlayerHealth = -5;
		Game.Frame ();
		Assert.Equal (0.4f, Game.Find ("HealthBar").transform.localScale.x);
	}
}
