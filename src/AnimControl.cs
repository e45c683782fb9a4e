using UnityEngine;
using UnityEngine.UI;


public class AnimControl : MonoBehaviour
{
	Animation anim;
	public Slider slider;
	float lastvalue;
	bool controlAnim;
	bool StartTrain;
	public Button startButton;
	public Sprite stopSprite, startSprite;
	float timeLeft = 2.0f;
	public float testspeed = 0.05f;

	void Start ()
	{
		anim = GetComponent<Animation> ();
		anim.Play ("Take 001");
		// Playing and then zeroing the speed holds the clip at its first frame until the train is
		// started.
		anim ["Take 001"].speed = 0;
	}

	void Update ()
	{
		// While running, sprite, speed and sound are reapplied every frame until Start_StopTrain
		// stops them or a check point is reached.
		if (StartTrain && !StaticVariables.CheckPointNow) {
			startButton.GetComponent<Image> ().overrideSprite = stopSprite;
			anim ["Take 001"].speed = testspeed;
			GameObject.Find ("SoundManager").SendMessage ("PlayTrainSound");
			
		}

	}

	public void Start_StopTrain ()
	{
		// Each call flips the state, so one button both starts and stops the train.
		StartTrain = !StartTrain;
		if (!StartTrain) {
			startButton.GetComponent<Image> ().overrideSprite = startSprite;
			anim ["Take 001"].speed = 0;
			GameObject.Find ("SoundManager").SendMessage ("StopTrainSound");
		}

	}

}
