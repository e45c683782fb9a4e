using UnityEngine;
using System.Collections;

public class ContainerCollide : MonoBehaviour
{
	bool come = false;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	void OnTriggerEnter (Collider other)
	{
		print ("come");
		// come makes the success sequence start once even if the trigger fires again.
		if (other.tag == "CDes" && !come) {
			come = true;
			// Detaching from the hook leaves the container at the destination.
			transform.gameObject.transform.SetParent (null);
			StartCoroutine (delay ());
		}
	}

	IEnumerator delay ()
	{
		yield return new WaitForSeconds (3);

		// Progress advances only on level 8 and only from the highest unlocked level.
		if (StaticVariables.levelId == PlayerPrefs.GetInt (StaticVariables.LevelsPrefs) &&StaticVariables.levelId==8) {
			PlayerPrefs.SetInt (StaticVariables.LevelsPrefs, PlayerPrefs.GetInt (StaticVariables.LevelsPrefs) + 1);		
		}
		GameManager.Instance.ObjectiveSucessFullScreen.SetActive (true);
		
	}
	void Update ()
	{
	
	}
}
