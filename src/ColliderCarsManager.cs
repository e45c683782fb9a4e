/*
 * Runs a two-car parking sequence, with only the first car's controller active at start. Entering
 * carPark1 hides the first parking car, hands control to the second car and shows a new objective,
 * and three seconds later reveals the second spot and swaps the pivots. Entering carPark2 stops
 * that car and the camera follow, orbits the camera on level 2, and after four seconds shows the
 * success screen.
 */
using UnityEngine;
using System.Collections;

public class ColliderCarsManager : MonoBehaviour
{

	public GameObject MainCamera;

	public GameObject[] ParkingCars;

	public GameObject[] CarsControllers;

	public GameObject[] Pivots;
	
	
	// Use this for initialization
	void Start ()
	{
		CarsControllers [1].GetComponent<RCCCarControllerV2> ().enabled = false;
	}
	
	void OnTriggerEnter (Collider other)
	{

		if (other.gameObject.tag == "carPark1") {
			ParkingCars [0].SetActive (false);
			CarsControllers [0].GetComponent<RCCCarControllerV2> ().enabled = false;
			CarsControllers [1].GetComponent<RCCCarControllerV2> ().enabled = true;
			GameManager.Instance.ObjectiveScreen.SetActive (true);
			GameManager.Instance.textObj.text = "Park The Other Car!";
			StartCoroutine (delayObj ());

		}


		if (other.gameObject.tag == "carPark2") {
			ParkingCars [1].SetActive (false);
			CarsControllers [1].GetComponent<RCCCarControllerV2> ().enabled = false;
			MainCamera.GetComponent<SmoothFollowCS> ().enabled = false;
			if (StaticVariables.levelId == 2) {
				MainCamera.GetComponent<CameraRotation> ().enabled = true;
			}

			StartCoroutine (ObjectiveSuccessScreen ());

		}
	}
	
	IEnumerator delayObj ()
	{
		yield return new WaitForSeconds (3);
		ParkingCars [1].SetActive (true);
		Pivots [0].SetActive (false);
		Pivots [1].SetActive (true);
		
	}

	IEnumerator ObjectiveSuccessScreen ()
	{
		yield return new WaitForSeconds (4f);
		MainCamera.GetComponent<CameraRotation> ().enabled = false;
		// Unlocks the next level only when the highest unlocked level is being played, so with
		// levelId 3 and a saved 3 it stores 4, while replaying level 2 changes nothing.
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
