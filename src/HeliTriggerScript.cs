/*
 * When a collider tagged HeliTrigger enters, calls HeliActive for the current level on
 * CameraPlayer's GameManagerScript, then disables itself so it fires only once and enables
 * EndCollider.
 */
using UnityEngine;

public class HeliTriggerScript : MonoBehaviour {
	public GameObject EndCollider;
	void Start () {
	
	}
	
	void Update () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag=="HeliTrigger") {
			Debug.Log ("Test Trigger Heli"+StaticVariables.levelId);
			GameObject.Find ("CameraPlayer").GetComponent<GameManagerScript> ().HeliActive (StaticVariables.levelId);
			this.gameObject.SetActive (false);
			EndCollider.SetActive (true);
		}
	}
}
