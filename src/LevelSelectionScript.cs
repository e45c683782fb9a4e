/*
 * The level grid screen. On Start it requests a StartApp interstitial through the StartAppCaller
 * object and, for each of the first LEVELSUNLOCKED children of Levels, hides that entry's first
 * child. Level1 to Level10 are per-button handlers that set StaticVariables.levelId and load the
 * gameplay scene only when that level is unlocked; a locked level does nothing. BackButtonFunc
 * returns to the main menu behind the loading screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionScript : MonoBehaviour {

	public GameObject Levels;
	public GameObject LoadingScreen;
	/// <summary>
	/// The highest unlocked level, as stored in PlayerPrefs; MainMenuScript sets it to 1 on first
	/// run.
	/// </summary>
	int LEVELSUNLOCKED;
	int levelnumber=1;
	void Start () 
	{
		
		GameObject.Find ("StartAppCaller").GetComponent<StartAppShowScript> ().ShowStartAppInterstitial ();
		LEVELSUNLOCKED = PlayerPrefs.GetInt (StaticVariables.LevelsPrefs);
		// With 3 unlocked, entries 0–2 (levels 1–3) lose their first child, while later entries
		// keep theirs.
		for (int i = 0; i < Levels.transform.childCount; i++) {
			if(i < LEVELSUNLOCKED){
				Levels.transform.GetChild (i).transform.GetChild (0).gameObject.SetActive (false);
			}
		}
	}
	
	void Update () 
	{

	}
	public void BackButtonFunc()
	{
		Debug.Log ("hitting backbutton");
		LoadingScreen.SetActive (true);
			Application.LoadLevel("MainMenu");
		
	}

	/// <summary>
	/// Each handler overwrites levelnumber before the check. The comparison uses LEVELSUNLOCKED,
	/// read once in Start, so unlocks made after this screen opened are not seen.
	/// </summary>
	public void Level1(){
		levelnumber = 1;
		if (levelnumber <= LEVELSUNLOCKED) {
						LoadingScreen.SetActive (true);
						StaticVariables.levelId = 1;
						Application.LoadLevel ("GamePlaygunshipbattletrain");
				}
	}
	public void Level2(){
		levelnumber = 2;
		if (levelnumber <= LEVELSUNLOCKED) {
						LoadingScreen.SetActive (true);
						StaticVariables.levelId = 2;
						Application.LoadLevel ("GamePlaygunshipbattletrain");
				}		
	}
	public void Level3(){
		levelnumber = 3;
		if (levelnumber <= LEVELSUNLOCKED) {
						LoadingScreen.SetActive (true);
						StaticVariables.levelId = 3;
						Application.LoadLevel ("GamePlaygunshipbattletrain");
				}
	}			
	public void Level4(){
		levelnumber = 4;
		if (levelnumber <= LEVELSUNLOCKED) {
						LoadingScreen.SetActive (true);
						StaticVariables.levelId = 4;
						Application.LoadLevel ("GamePlaygunshipbattletrain");
				}
	}
	public void Level5(){
		levelnumber = 5;
		if (levelnumber <= LEVELSUNLOCKED) {
						LoadingScreen.SetActive (true);
						StaticVariables.levelId = 5;
						Application.LoadLevel ("GamePlaygunshipbattletrain");
				}		
	}
	public void Level6(){
		levelnumber = 6;
		if (levelnumber <= LEVELSUNLOCKED) {
						LoadingScreen.SetActive (true);
						StaticVariables.levelId = 6;
						Application.LoadLevel ("GamePlaygunshipbattletrain");
				}
	}
	public void Level7(){
		levelnumber = 7;
		if (levelnumber <= LEVELSUNLOCKED) {
						LoadingScreen.SetActive (true);
						StaticVariables.levelId = 7;
						Application.LoadLevel ("GamePlaygunshipbattletrain");
				}		
	}
	public void Level8(){
		levelnumber = 8;
		if (levelnumber <= LEVELSUNLOCKED) {
						LoadingScreen.SetActive (true);
						StaticVariables.levelId = 8;
						Application.LoadLevel ("GamePlaygunshipbattletrain");
				}
	}
	public void Level9(){
		levelnumber = 9;
		if (levelnumber <= LEVELSUNLOCKED) {
						LoadingScreen.SetActive (true);
						StaticVariables.levelId = 9;
						Application.LoadLevel ("GamePlaygunshipbattletrain");
				}
	}
	public void Level10(){
		levelnumber = 10;
		if (levelnumber <= LEVELSUNLOCKED) {
						LoadingScreen.SetActive (true);
						StaticVariables.levelId = 10;
						Application.LoadLevel ("GamePlaygunshipbattletrain");
				}
	}
			
}
