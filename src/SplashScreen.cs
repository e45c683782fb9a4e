using UnityEngine;
using System.Collections;

public class SplashScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// WaitForSeconds uses scaled time, so a timeScale left at 0 would stall the scene change.
		Time.timeScale = 1;
		AdNetwork.loadAdNetwork ();
		StartCoroutine (SceneLoad());
	}

	IEnumerator SceneLoad()
	{
		yield return new WaitForSeconds (1f);
		Application.LoadLevel ("MainMenu");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
