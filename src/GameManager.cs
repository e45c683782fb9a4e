/*
 * Sets up how a gameplay level looks and shows its objective prompt. On Start it reads
 * StaticVariables.levelId to choose the camera follow distance and height, the objective text and
 * MainScript's target time, and for some levels it enables extra scene objects. The pause menu's
 * play button and map camera stay hidden until the objective screen, shown 0.7 s after Start, is
 * dismissed through OkClickListener. CraneControlsBtn switches between the two control panels held
 * by mainscript and copies the choice into StaticVariables.ControlsChanged.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class GameManager : MonoBehaviour {
public GameObject ObjectiveSucessFullScreen;
public GameObject loadingIMg;
	public GameObject ObjectiveScreen;
	public GameObject Env;
	public  GameObject  cars;
	public GameObject AnimCars;
	public GameObject trainCars;
	public GameObject ForkPlayer;
	public GameObject ForkBtn;
	public GameObject ForkCamera;
	public GameObject AnimBox;
	public GameObject trainBox;
	public GameObject cranecamera;
	public GameObject cranebtn;
	public GameObject  AnimC;
	public GameObject TrainC;
	public GameObject bridge;
	public GameObject  CranePlayer;
	public GameObject pivot;
	public Text textObj;
	public Camera MainCamera;
	public MainScript mainscript;

	private static GameManager instance;
	private bool GeneralControls = true;

	public AudioSource audioSource;

	int cameraChangeCount=0;
 
	public GameObject[] CamForkPos;
	public GameObject[] CamCranePos;
	public GameObject[] CamtrainPos;

	/// <summary>
	/// On first access, finds the GameManager on the scene object named "Script" and caches it in
	/// instance; later reads return the cached component without searching again.
	/// </summary>
	public static GameManager Instance
	{
		get 
		{
			if(instance == null) 
			{
				instance = GameObject.Find ("Script").GetComponent<GameManager>();
			}
			return instance;
		}
	}

	void Start () {
    StaticVariables.reset();

		timerCheck ();
		// These stay hidden until OkClickListener turns them back on after the objective is
		// acknowledged.
		GameObject.Find ("Script").GetComponent<PauseMenuButtons>().PlayButton.SetActive (false);
		GameObject.Find ("Script").GetComponent<PauseMenuButtons>().MapCamera.SetActive (false);
		StartCoroutine (ObjectiveToDisplay ());
	}

	/// <summary>
	/// Each press swaps which of mainscript's two control panels is active. GeneralControls records
	/// the current one and starts on the general Controls panel.
	/// </summary>
	public void CraneControlsBtn(){
		if (GeneralControls == true) {
			StaticVariables.ControlsChanged = true;
			GeneralControls = false;
			mainscript.Controls.SetActive (false);
			mainscript.CraneControls.SetActive (true);
		}else{
			StaticVariables.ControlsChanged = false;
			GeneralControls = true;
			mainscript.CraneControls.SetActive (false);
			mainscript.Controls.SetActive (true);
		}
	}

	/// <summary>
	/// Per-level setup keyed on levelId 1–10; any other id matches no case and leaves the camera,
	/// text and time unchanged. The follow camera uses one of a few fixed distance/height pairs:
	/// for example, level 2 sits close at 10.88 by 3.3, while level 3 pulls back to 36 by 16.34.
	/// Only levels 2, 3 and 7 switch on extra objects (cars, AnimCars, ForkPlayer).
	/// </summary>
	public void timerCheck(){
		switch (StaticVariables.levelId) {

		case 1:
			MainCamera.GetComponent<SmoothFollowCS> ().distance = 34.7f;
			MainCamera.GetComponent<SmoothFollowCS> ().height = 17.4f;
			this.textObj.text ="Kill 5 Ground Soldiers";
			// This time goes to MainScript on the main camera, while GameManagerScript tests
			// StaticVariables.targetTime for its own fail check.
			MainCamera.GetComponent<MainScript> ().targetTime = 90.0f;
			break;
		case 2:
			cars.SetActive (true);
			this.textObj.text = "Kill 8  Ground Soldiers";
			MainCamera.GetComponent<MainScript> ().targetTime = 120.0f;
			MainCamera.GetComponent<SmoothFollowCS> ().distance = 10.88f;
			MainCamera.GetComponent<SmoothFollowCS> ().height = 3.3f;
			break;
		case 3:
			AnimCars.SetActive (true);
			MainCamera.GetComponent<SmoothFollowCS> ().distance = 36f;
			MainCamera.GetComponent<SmoothFollowCS> ().height = 16.34f;
			this.textObj.text = "Kill 5 Ground Soldiers And  1 Vehicle Soldier";
			MainCamera.GetComponent<MainScript> ().targetTime = 90.0f;
			break;

		case 4:
			this.textObj.text = "Kill 5 Ground Soldiers And  3 Vehicle Soldiers";
			MainCamera.GetComponent<SmoothFollowCS> ().distance = 10.88f;
			MainCamera.GetComponent<SmoothFollowCS> ().height = 3.3f;
			MainCamera.GetComponent<MainScript> ().targetTime = 120.0f;
			break;

		case 5:
			MainCamera.GetComponent<SmoothFollowCS> ().distance = 12.3f;
			MainCamera.GetComponent<SmoothFollowCS> ().height = 3.5f;
			this.textObj.text = "Kill 7 Ground Soldiers And Destroy 1 HeliCopter";
			MainCamera.GetComponent<MainScript> ().targetTime = 360.0f;
			break;

		case 6:
			MainCamera.GetComponent<SmoothFollowCS> ().distance = 36f;
			MainCamera.GetComponent<SmoothFollowCS> ().height = 16.34f;
			this.textObj.text = "Kill 7 Ground Soldiers  2 Vehicle Soldiers And Destroy 2 HeliCopter";
			MainCamera.GetComponent<MainScript> ().targetTime = 90f;

			break;

		case 7:
			ForkPlayer.SetActive (true);
			MainCamera.GetComponent<SmoothFollowCS> ().distance = 12.3f;
			MainCamera.GetComponent<SmoothFollowCS> ().height = 3.5f;
			this.textObj.text = "5 Vehicle Soldiers And Destroy 2 HeliCopter";
			MainCamera.GetComponent<MainScript> ().targetTime = 360.0f;
			break;
		

	case 8:
			MainCamera.GetComponent<SmoothFollowCS> ().distance = 13.23f;
			MainCamera.GetComponent<SmoothFollowCS> ().height = 3.5f;
			this.textObj.text = "Kill 5  Ground Soldiers  5 Vehicle Soldiers And Destroy 3 HeliCopter";
			MainCamera.GetComponent<MainScript> ().targetTime = 290.0f;
			break;

		case 9:
			MainCamera.GetComponent<SmoothFollowCS> ().distance = 36f;
			MainCamera.GetComponent<SmoothFollowCS> ().height = 16.34f;
			this.textObj.text = "Kill 1  Ground Soldier  7 Vehicle Soldiers And Destroy 3 HeliCopter";
			MainCamera.GetComponent<MainScript> ().targetTime = 60.0f;

			break;

		case 10:
			MainCamera.GetComponent<SmoothFollowCS> ().distance = 13.23f;
			MainCamera.GetComponent<SmoothFollowCS> ().height = 3.5f;
			this.textObj.text = "Kill 5 Ground Soldiers  7 Vehicle Soldiers And Destroy 5 HeliCopter";
			MainCamera.GetComponent<MainScript> ().targetTime = 240.0f;
			break;
		}
	}

	/// <summary>
	/// The 0.7 s wait counts scaled time, so it would stall while Time.timeScale is 0.
	/// </summary>
	public IEnumerator ObjectiveToDisplay() {
		yield return new WaitForSeconds(0.7f);
		ObjectiveScreen.SetActive (true);
	}
	/// <summary>
	/// Hides the objective, brings the buttons back and clears the game-over and pause flags, so
	/// the shared state reads as a running game.
	/// </summary>
	public void OkClickListener(){
		StaticVariables.ControlsChanged = false;
		ObjectiveScreen.SetActive (false);
		Debug.Log ("Test5 Objective OK");
		GameObject.Find ("Script").GetComponent<PauseMenuButtons>().PlayButton.SetActive (true);
		GameObject.Find ("Script").GetComponent<PauseMenuButtons>().MapCamera.SetActive (true);
		StaticVariables.isGameOver = false;
		StaticVariables.isGamePause = false;
	}
	
	void Update () {
	}
}
