/*
 * Watches the train's trigger contacts. Staying on a Des trigger for three seconds in total stops
 * the animation and sets the check-point flag, then after six more seconds it unlocks progress and
 * shows success. Entering a Fail trigger stops the train and asks MainScript to show failure one
 * second later.
 */
using UnityEngine;
using System.Collections;

public class CollisionManager : MonoBehaviour
{
	Animation anim;
	public AnimControl controller_anim;
	float timeLeft = 3.0f;
	public GameObject AnimTrain;
	public MainScript mainScript;
	bool islevelfail=false,islevelcomplete=false;

	void Start ()
	{


		anim = GetComponentInParent<Animation> ();
		
	}

	void OnTriggerStay (Collider collision)
	{
		if (collision.gameObject.tag == "Des") {
			// timeLeft counts down only while inside a Des trigger and is never reset, so time
			// from separate stays adds up.
			timeLeft -= Time.deltaTime;	

			if (timeLeft <= 0 && !islevelcomplete) {
				islevelcomplete = true;
				AnimTrain.SetActive (true);				
				controller_anim.slider.value = 0;
				StaticVariables.CheckPointNow = true;
				anim ["Take 001"].speed = 0;
				StartCoroutine (ObjectiveSuccessScreen ());
			}


		}


	}
	void OnTriggerEnter (Collider other)
	{

		if (other.gameObject.tag == "Fail") {
			anim ["Take 001"].speed = 0;
			StaticVariables.CheckPointNow = true;
			mainScript.isGameEnd =true;
			mainScript.Invoke("ShowObjFail",1f);
		}

	}


	IEnumerator ObjectiveSuccessScreen ()
	{
		yield return new WaitForSeconds (6f);
		if (StaticVariables.levelId == PlayerPrefs.GetInt (StaticVariables.LevelsPrefs)) {
			PlayerPrefs.SetInt (StaticVariables.LevelsPrefs, PlayerPrefs.GetInt (StaticVariables.LevelsPrefs) + 1);		
		}
		GameManager.Instance.ObjectiveSucessFullScreen.SetActive (true);

	}

	// Update is called once per frame
	void Update ()
	{
	}
}
