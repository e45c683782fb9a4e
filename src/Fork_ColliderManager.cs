/*
 * Handles a forklift delivery of two boxes. Touching the ground asks MainScript to show failure
 * after half a second. The first Box1 trigger hides the first arrow and, three seconds later,
 * reveals the second box and its objective. A Box2 trigger hides the second arrow and, five
 * seconds later, unlocks the next level if this is the highest one, then shows success.
 */
using UnityEngine;
using System.Collections;

public class Fork_ColliderManager : MonoBehaviour {

	public GameObject[] boxpos;
	public GameObject[] Arrows;
	bool come=false;
	public MainScript mainscript;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Ground")
		{
			mainscript.Invoke("ShowObjFail",0.5f);
		}
	}

	void OnTriggerEnter (Collider other)
	{

		if (other.gameObject.tag == "Box1" && !come) {
		
			come = true;
			StartCoroutine (delay ());
			Arrows [0].SetActive (false);
			
		}
		
		if (other.gameObject.tag == "Box2" ) {
			Arrows [1].SetActive (false);
			StartCoroutine (delay1 ());
		}
	}

	IEnumerator delay1 ()
	{
		yield return new WaitForSeconds (5);
		if (StaticVariables.levelId == PlayerPrefs.GetInt (StaticVariables.LevelsPrefs)) {
			PlayerPrefs.SetInt (StaticVariables.LevelsPrefs, PlayerPrefs.GetInt (StaticVariables.LevelsPrefs) + 1);		
		}
		GameManager.Instance.ObjectiveSucessFullScreen.SetActive (true);
		
	}


	IEnumerator delay ()
	{
		yield return new WaitForSeconds (3);
		boxpos [1].SetActive (true);
		GameManager.Instance.textObj.text = "Load Another Box";
		GameManager.Instance.ObjectiveScreen.SetActive (true);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
