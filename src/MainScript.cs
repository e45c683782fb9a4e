/*
 * Runs each level's HUD and countdown every frame. Whenever any overlay is showing (pause, fail,
 * success, objective, train-stop animation) or the main camera's CameraRotation is enabled, it
 * hides every control panel and the crane and fork cameras. Otherwise it turns on the panel set
 * that StaticVariables.levelId selects. The countdown in targetTime only runs when none of those
 * conditions holds and the game has not ended. Reaching zero fails the level once, then after one
 * second shows the fail screen and freezes time.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainScript : MonoBehaviour
{

    public GameObject PauseScreen,ObjFail,ObjSuccess,MainCamera,Objective;
	public GameObject CraneControls,ForkControls,Controls,TrainControls,PauseButtons,timeImg,trainStopAnim;
	public GameObject ForkCamera, craneCamera;
	public float targetTime;
	public Text TimeText,ObjectiveText;
	public bool isGameEnd;
	private bool islevelfail;

	void Start () {
		// Time.timeScale is global and survives scene loads, and ShowObjFail and the pause menu
		// leave it at 0, so it is restored here.
		Time.timeScale = 1;
		StaticVariables.reset();
	}
	
    void Update()
    {
        if (PauseScreen.activeInHierarchy || ObjFail.activeInHierarchy || ObjSuccess.activeInHierarchy || Objective.activeInHierarchy || trainStopAnim.activeInHierarchy || MainCamera.GetComponent<CameraRotation>().enabled)
        {
			craneCamera.SetActive(false);
			GameManager.Instance.cranebtn.SetActive (false);
			
			ForkCamera.SetActive(false);
			GameManager.Instance.ForkBtn.SetActive (false);
			
			CraneControls.SetActive(false);
			ForkControls.SetActive(false);
			Controls.SetActive(false);
			TrainControls.SetActive(false);
			PauseButtons.SetActive(false);
			timeImg.SetActive(false);
        }
        else if (!PauseScreen.activeInHierarchy || !ObjFail.activeInHierarchy || !ObjSuccess.activeInHierarchy || !Objective.activeInHierarchy || !trainStopAnim.activeInHierarchy ||  !MainCamera.GetComponent<CameraRotation>().enabled)
        {
          
			// Levels 1, 3, 6 and 9 use the train controls, and levels 2 and 4 use the general
			// controls.
			if (StaticVariables.levelId == 1 || StaticVariables.levelId == 3 || StaticVariables.levelId == 6 || StaticVariables.levelId == 9)
			{
			TrainControls.SetActive (true); 
			PauseButtons.SetActive (true);
			timeImg.SetActive (true);
			}
			if (StaticVariables.levelId == 2 || StaticVariables.levelId == 4)
			{
			Controls.SetActive (true); 
			PauseButtons.SetActive (true);
			timeImg.SetActive (true);
			}
			// Levels 5 and 7 also get the fork camera and its button, but only while
			// ControlsChanged is false.
			if (StaticVariables.levelId == 5 && !StaticVariables.ControlsChanged || StaticVariables.levelId == 7 && !StaticVariables.ControlsChanged)
			{
			print ("hello");
			ForkCamera.SetActive (true);
			GameManager.Instance.ForkBtn.SetActive (true);
			Controls.SetActive (true);
			PauseButtons.SetActive (true);	
			timeImg.SetActive (true);
			}
			if (StaticVariables.levelId == 8 && !StaticVariables.ControlsChanged  || StaticVariables.levelId == 10 && !StaticVariables.ControlsChanged)
			{
				Controls.SetActive (true);
				PauseButtons.SetActive (true);	
				timeImg.SetActive (true);
			}
        }

        // Time only counts down with no overlay, no camera rotation and no game end, so pausing or
        // finishing stops the clock.
        if (!PauseScreen.activeInHierarchy && !ObjFail.activeInHierarchy && !ObjSuccess.activeInHierarchy && !Objective.activeInHierarchy && !isGameEnd && !trainStopAnim.activeInHierarchy && !MainCamera.GetComponent<CameraRotation>().enabled)
        {
            targetTime -= Time.deltaTime;
        }

		string TimeString = ToHourseMinutesSeconds (targetTime);
		TimeText.text = TimeString;

		// islevelfail keeps the fail from being scheduled again on later frames once the time
		// reaches zero or below.
		if (targetTime <= 0.0f && !islevelfail) {
			islevelfail = true;
			isGameEnd = true;
			StaticVariables.CheckPointNow = true;
			Invoke ("ShowObjFail", 1);
		}
	}

	void ShowObjFail()
	{
		ObjFail.SetActive(true);
		// Freezing time here also stops the countdown, because deltaTime becomes 0.
		Time.timeScale = 0;
	}
	void WaitForSuccess()
	{
		ObjSuccess.SetActive(true);
	}

	/// <summary>
	/// Whole minutes and leftover seconds are truncated, e.g. 125.7 gives fieldTime 5.7 and minutes
	/// 2, so the text is "02:05".
	/// </summary>
	string ToHourseMinutesSeconds(float seconds)
	{
		float fieldTime = seconds % 60;
		int minutes = (int)seconds / 60;
		
		return ToDualDigit (minutes) + ":" + ToDualDigit ((int)fieldTime);
	}

	/// <summary>
	/// For example, 90 gives "01Min, 30Sec", while 120 has zero seconds and gives "02Minutes".
	/// </summary>
	string ToMinutesSeconds(float seconds)
	{
		float fieldTime = seconds % 60;
		int minutes = (int)seconds / 60;

		if(!ToDualDigit ((int)fieldTime).Equals("00"))
		return ToDualDigit (minutes) +"Min, "+ ToDualDigit ((int)fieldTime) +"Sec";

		else
			return ToDualDigit (minutes) +"Minutes";
	}

	/// <summary>
	/// Any value below 10, negatives included, gets a leading "0", so 7 becomes "07" and 12 stays
	/// "12".
	/// </summary>
	string ToDualDigit(int value)
	{
		if(value < 10)
			return "0" + value;
		return string.Empty + value;
	}
}
