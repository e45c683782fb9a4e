/*
 * Holds the button handlers for the pause menu. Pausing hides the play button and map camera, sets
 * the static pause and checkpoint flags, freezes time and shows the menu. Resuming reverses all of
 * that and also clears ControlsChanged.
 */
using UnityEngine;

public class PauseMenuButtons : MonoBehaviour {

    public GameObject PauseObj, PauseButton, PlayButton,MapCamera;


	// Use this for initialization
	void Start () {
	}

	
	
	public void PausePressed()
	{
        PlayButton.SetActive(false);
        MapCamera.SetActive(false);

        StaticVariables.isGamePause = true;
        StaticVariables.CheckPointNow = true;
		Time.timeScale = 0;
		PauseObj.SetActive (true);
		// Looks up the object named StartAppCaller on every press, so that object must exist in
		// the scene.
		GameObject.Find ("StartAppCaller").GetComponent<StartAppShowScript>().ShowStartAppInterstitial();
	}

	public void NextPressed()
	{
		Application.LoadLevel ("LevelSelection");
	}

	public void MainMenuPressed()
	{
		Application.LoadLevel ("MainMenu");
	}

	public void RestartPressed()
	{
		// Reloads the current scene, and MainScript.Start then resets the static state and
		// timeScale.
		Application.LoadLevel (Application.loadedLevel);
	}

	public void ResumePressed ()
	{
        PlayButton.SetActive(true);
        MapCamera.SetActive(true);

        StaticVariables.isGamePause = false;
		StaticVariables.CheckPointNow = false;
		Time.timeScale = 1;
		StaticVariables.ControlsChanged = false;

		PauseObj.SetActive (false);
	}
}
