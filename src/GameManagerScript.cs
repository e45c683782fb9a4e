/*
 * Runs the rules of a gameplay level through the shared StaticVariables. Start clears the pause,
 * game-over, completion and end-point flags, then Intialize sets the level's health, time and kill
 * targets, turns on its scenery and end point, and spawns enemies. Each frame, Update refreshes
 * the counters and checks for a loss (time out, health gone or end point reached) or a win
 * (soldier and helicopter counts reaching their totals). On either outcome it shows the matching
 * screen once, calls AdMob.showInterstitial and freezes time. Other scripts feed it by raising the
 * destroy counts and by calling HeliActive.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManagerScript : MonoBehaviour {
	public GameObject FailScreen;
	public GameObject SuccessScreen;
	public Transform[] Positions;
	public GameObject Enemy_prefab;
	/// <summary>
	/// One array per level, holding objects that the matching LevelNIntialize switches on; levels 1
	/// and 2 have none.
	/// </summary>
	public GameObject[] Level3,Level4,Level5,Level6,Level7,Level8,Level9,Level10;
	public GameObject[] HeliActivate;
	public GameObject[] EndPoints;
	public Text CountText,HeliCountText,CarCountText;
	public GameObject HeliCounter;
	public GameObject CarCounter;
	void Start () 
	{
		// A finished round sets timeScale to 0 in Update, so it is put back to normal speed here.
		Time.timeScale = 1;
		StaticVariables.isGamePause = false;
		StaticVariables.isGameOver = false;
		StaticVariables.isLevelComplete = false;
		StaticVariables.EndPoint = false;
		Intialize ();
	}

	void Update () 
	{
		SoldierCountIntialize ();
		// The helicopter counter appears only from level 5 on, the levels whose setup gives
		// TotalHeli a value above zero.
		if (StaticVariables.levelId > 4) {
			HeliCounter.SetActive (true);
			HeliCountIntialize ();
		}
		// The car counter is shown for levels 3, 4 and 6–10, matching the levels that assign
		// TotalCars; level 5 leaves TotalCars as it was.
		if (StaticVariables.levelId > 2 && StaticVariables.levelId != 5) {
			CarCounter.SetActive (true);
			CarCountIntialize ();
		}

		// Reaching the end point counts as a loss here, alongside running out of time or health.
		if (StaticVariables.targetTime <= 0 || StaticVariables.PlayerHealth <= 0 || StaticVariables.EndPoint) 
		{
			// isGameOver latches, so the fail screen, ad and button changes happen only on the
			// first failing frame.
			if (!StaticVariables.isGameOver) {
				StaticVariables.isGameOver = true;
				GameObject.Find ("Script").GetComponent<PauseMenuButtons> ().PlayButton.SetActive (false);
				GameObject.Find ("Script").GetComponent<PauseMenuButtons> ().MapCamera.SetActive (false);
				Time.timeScale = 0;
				FailScreen.SetActive (true);
				AdMob.showInterstitial ();
			}
		}
		// The win test compares only soldier and helicopter counts, so car kills do not gate
		// completion. Update keeps running after timeScale drops to 0, which is why
		// isLevelComplete guards the one-off actions below.
		if (StaticVariables.SoldierDeathCount == StaticVariables.TotalSoldier && StaticVariables.TotalHeli==StaticVariables.HeliDestroyCount 
			    && StaticVariables.targetTime > 0 && StaticVariables.PlayerHealth>0) {
			Debug.Log ("Level Completed");
			StaticVariables.isGameOver = true;
			if (!StaticVariables.isLevelComplete) {
				StaticVariables.isLevelComplete = true;
				GameObject.Find ("Script").GetComponent<PauseMenuButtons> ().PlayButton.SetActive (false);
				GameObject.Find ("Script").GetComponent<PauseMenuButtons> ().MapCamera.SetActive (false);
				SuccessScreen.SetActive (true);
				AdMob.showInterstitial ();
				// Unlocks the next level only when the stored highest level is the one just
				// beaten. With 3 stored, winning level 3 stores 4, while replaying level 2 leaves
				// it at 3.
				if (StaticVariables.levelId == PlayerPrefs.GetInt (StaticVariables.LevelsPrefs)) {
					PlayerPrefs.SetInt (StaticVariables.LevelsPrefs, PlayerPrefs.GetInt (StaticVariables.LevelsPrefs) + 1);
				}
				Time.timeScale = 0;
			}
			}
	}
	/// <summary>
	/// Every step depends on levelId being set before the scene loads. EndPointActive and
	/// EnemyIntialize index arrays with levelId - 1, so the id must lie within those arrays.
	/// </summary>
	public void Intialize()
	{
		GameObject.Find ("Script").GetComponent<PauseMenuButtons> ().PlayButton.SetActive (true);
		GameObject.Find ("Script").GetComponent<PauseMenuButtons> ().MapCamera.SetActive (true);
		LevelIntialize ();
		EndPointActive ();
		EnemyIntialize ();
	}
	/// <summary>
	/// Spawns one Enemy_prefab at each child transform of Positions[levelId - 1], copying its
	/// position and rotation. For example, level 2 with four children under Positions[1] yields
	/// four enemies; an empty group spawns none.
	/// </summary>
	void EnemyIntialize()
	{
		int i = StaticVariables.levelId - 1;
		int childCount = Positions [i].childCount;
		if (childCount > 0) {
			Transform[] spawnPoints = new Transform[childCount];
			for (int j = 0; j < childCount; j++) {
				spawnPoints[j] = Positions [i].GetChild (j);
			}
			for (int j = 0; j < spawnPoints.Length; j++) {
				Instantiate (Enemy_prefab , spawnPoints [j].position, spawnPoints [j].rotation);
			}
		}
	}
	/// <summary>
	/// Every case resets health to the maximum and zeroes the soldier and helicopter destroy counts
	/// before setting the level's totals and time; for example, level 6 needs 9 soldiers, 2 cars
	/// and 2 helicopters with 190 on the timer. Levels 1–4 also set timeScale, which Start has
	/// already set to 1. The counter text is refreshed at the end so it is correct before the first
	/// Update.
	/// </summary>
	public void LevelIntialize()
	{
		switch (StaticVariables.levelId) {
		case 1:
			StaticVariables.PlayerHealth = StaticVariables.Max_PlayerHealth;
			StaticVariables.targetTime = 190f;
			StaticVariables.TotalSoldier = 5;
			StaticVariables.SoldierDeathCount = 0;
			StaticVariables.TotalHeli = 0;
			StaticVariables.HeliDestroyCount = 0;
			Time.timeScale = 1;
			break;
		case 2:
			StaticVariables.PlayerHealth = StaticVariables.Max_PlayerHealth;
			StaticVariables.targetTime = 190f;
			StaticVariables.TotalSoldier = 8;
			StaticVariables.SoldierDeathCount = 0;
			StaticVariables.TotalHeli = 0;
			StaticVariables.HeliDestroyCount = 0;
			Time.timeScale = 1;
			break;
		case 3:
			StaticVariables.PlayerHealth = StaticVariables.Max_PlayerHealth;
			StaticVariables.targetTime = 190f;
			 StaticVariables.TotalSoldier = 6;
			StaticVariables.SoldierDeathCount = 0;
			StaticVariables.TotalCars  = 1;
			StaticVariables.CarDestroyCount = 0;
			StaticVariables.TotalHeli = 0;
			StaticVariables.HeliDestroyCount = 0;
			Time.timeScale = 1;
			Level3Intialize ();
			break;
		case 4:
			StaticVariables.PlayerHealth = StaticVariables.Max_PlayerHealth;
			StaticVariables.targetTime = 190f;
			StaticVariables.TotalSoldier = 8;
			StaticVariables.SoldierDeathCount = 0;
			StaticVariables.TotalCars  = 3;
			StaticVariables.CarDestroyCount = 0;
			StaticVariables.TotalHeli = 0;
			StaticVariables.HeliDestroyCount = 0;
			Time.timeScale = 1;
			Level4Intialize ();
			break;
		case 5:
			StaticVariables.PlayerHealth = StaticVariables.Max_PlayerHealth;
			StaticVariables.targetTime = 190f;
			StaticVariables.TotalSoldier =7;
			StaticVariables.SoldierDeathCount = 0;
			StaticVariables.TotalHeli = 1;
			StaticVariables.HeliDestroyCount = 0;
			Level5Intialize ();
			break;
		case 6:
			StaticVariables.PlayerHealth = StaticVariables.Max_PlayerHealth;
			StaticVariables.targetTime = 190f;
			StaticVariables.TotalSoldier = 9;
			StaticVariables.SoldierDeathCount = 0;
			StaticVariables.TotalCars  = 2;
			StaticVariables.CarDestroyCount = 0;
			StaticVariables.TotalHeli = 2;
			StaticVariables.HeliDestroyCount = 0;
			Level6Intialize ();
			break;
		case 7:
			StaticVariables.PlayerHealth = StaticVariables.Max_PlayerHealth;
			StaticVariables.targetTime = 200;
			StaticVariables.TotalSoldier = 5;
			StaticVariables.SoldierDeathCount = 0;
			StaticVariables.TotalCars  = 5;
			StaticVariables.CarDestroyCount = 0;
			StaticVariables.TotalHeli = 2;
			StaticVariables.HeliDestroyCount = 0;
			Level7Intialize ();
			break;
		case 8:
			StaticVariables.PlayerHealth = StaticVariables.Max_PlayerHealth;
			StaticVariables.targetTime = 240;
			StaticVariables.TotalSoldier = 10;
			StaticVariables.SoldierDeathCount = 0;
			StaticVariables.TotalCars  = 5;
			StaticVariables.CarDestroyCount = 0;
			StaticVariables.TotalHeli = 3;
			StaticVariables.HeliDestroyCount = 0;
			Level8Intialize ();
			break;
		case 9:
			StaticVariables.PlayerHealth = StaticVariables.Max_PlayerHealth;
			StaticVariables.targetTime = 240;
			StaticVariables.TotalSoldier = 8;
			StaticVariables.SoldierDeathCount = 0;
			StaticVariables.TotalCars  = 7;
			StaticVariables.CarDestroyCount = 0;
			StaticVariables.TotalHeli = 3;
			StaticVariables.HeliDestroyCount = 0;
			Level9Intialize ();
			break;
		case 10:
			StaticVariables.PlayerHealth = StaticVariables.Max_PlayerHealth;
			StaticVariables.targetTime = 240;
			StaticVariables.TotalSoldier = 12;
			StaticVariables.SoldierDeathCount = 0;
			StaticVariables.TotalCars  = 7;
			StaticVariables.CarDestroyCount = 0;
			StaticVariables.TotalHeli = 5;
			StaticVariables.HeliDestroyCount = 0;
			Level10Intialize ();
			break;
		}
		SoldierCountIntialize ();
	}
	/// <summary>
	/// Level3Intialize through Level10Intialize each switch on every object in their level's array;
	/// an empty array activates nothing.
	/// </summary>
	public void Level3Intialize()
	{
		for (int i = 0; i < Level3.Length; i++) {
			Level3 [i].SetActive (true);
		}
	}
	public void Level4Intialize()
	{
		for (int i = 0; i < Level4.Length; i++) {
			Level4 [i].SetActive (true);
		}
	}
	public void Level5Intialize()
	{
		for (int i = 0; i < Level5.Length; i++) {
			Level5 [i].SetActive (true);
		}
	}
	public void Level6Intialize()
	{
		for (int i = 0; i < Level6.Length; i++) {
			Level6 [i].SetActive (true);
		}
	}
	public void Level7Intialize()
	{
		for (int i = 0; i < Level7.Length; i++) {
			Level7 [i].SetActive (true);
		}
	}
	public void Level8Intialize()
	{
		for (int i = 0; i < Level8.Length; i++) {
			Level8 [i].SetActive (true);
		}
	}
	public void Level9Intialize()
	{
		for (int i = 0; i < Level9.Length; i++) {
			Level9 [i].SetActive (true);
		}
	}
	public void Level10Intialize()
	{
		for (int i = 0; i < Level10.Length; i++) {
			Level10 [i].SetActive (true);
		}
	}
	/// <summary>
	/// i is a 1-based level id, passed in by HeliTriggerScript as levelId, so level 5 enables
	/// HeliActivate[4].
	/// </summary>
	public void HeliActive(int i)
	{
		Debug.Log ("Test Trigger Fun");
		HeliActivate [i-1].SetActive (true);
	}
	/// <summary>
	/// Enables only the current level's end point, using the same 1-based to 0-based shift.
	/// </summary>
	public void EndPointActive()
	{
		EndPoints [StaticVariables.levelId-1].SetActive(true);
	}
	/// <summary>
	/// Shows progress as kills/total, such as "3/8"; the helicopter and car counters below use the
	/// same format.
	/// </summary>
	public void SoldierCountIntialize()
	{
		CountText.text = StaticVariables.SoldierDeathCount.ToString () + "/" + StaticVariables.TotalSoldier.ToString ();
	}
	public void HeliCountIntialize()
	{
		HeliCountText.text = StaticVariables.HeliDestroyCount.ToString () + "/" + StaticVariables.TotalHeli.ToString ();
	}
	public void CarCountIntialize()
	{
		CarCountText.text = StaticVariables.CarDestroyCount.ToString () + "/" + StaticVariables.TotalCars.ToString ();
	}
}
