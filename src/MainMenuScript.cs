/*
 * The main menu: it restores Time.timeScale to 1, stores 1 as the unlocked level on first run,
 * opens level selection one second after Play, and opens the rate and more-apps links.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class MainMenuScript : MonoBehaviour {
	
	public GameObject loadingIMg;
       void Start()
       {
	Time.timeScale = 1;
		StaticVariables.reset();
		
		if (!PlayerPrefs.HasKey (StaticVariables.LevelsPrefs)) {
			PlayerPrefs.SetInt (StaticVariables.LevelsPrefs, 1);
		}
	}
	void AnimationFuncStart()
    {

        InvokeRepeating("AnimationOn", 0, 6);
	
	}
	
	IEnumerator Loading()
	{
		yield  return new  WaitForSeconds(1f);
		Application.LoadLevel ("levelSelection");
	}
	public void PlayGame() {
		loadingIMg.SetActive(true);
	StartCoroutine(Loading());

	}
	public void RateGame(){
		Application.OpenURL(AdNetwork.rateUsLink());
	}
	public void MoreGame(){
		Application.OpenURL(AdNetwork.moreAppsLink());
	}
}
