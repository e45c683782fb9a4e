/*
 * While Fire1 is held and the gun timer toggles, this casts a ray from the camera through the
 * screen centre and logs the tag of the object it hits, doing nothing else with the hit.
 */
using UnityEngine;

public class FireBullets : MonoBehaviour
{
	public GameObject prefab_timer;
	private Timer GunFireTimer;
	RaycastHit hit;
	public Camera playerCamera;

	void Start ()
	{
		GunFireTimer = CreateTimer (0.2f);
		GunFireTimer.StartTimer ();
	}
	
	void Update ()
	{
		if (Input.GetButton ("Fire1") && GunFireTimer.Toggle ()) {
			FireShots ();
		}
	}

	public void FireShots ()
	{

		// The integer division happens before the conversion to float, so odd sizes round down,
		// for example a width of 1081 gives 540.
		float x = Screen.width / 2;
		float y = Screen.height / 2;
		Ray ray = playerCamera.ScreenPointToRay (new Vector3 (x, y, 0));
		Debug.DrawRay (ray.origin, ray.direction * 1000, Color.red);
		if (Physics.Raycast (ray, out hit)) {
			Debug.Log ("Name of the Tag is" + hit.collider.gameObject.tag);
		}
	}

	private Timer CreateTimer (float delay_)
	{
		GameObject tmpTimerObj = (GameObject)Instantiate (prefab_timer,
			                         Vector3.zero, Quaternion.identity);
		Timer tmpTimer = tmpTimerObj.GetComponent<Timer> ();
		tmpTimer.SetTimeDuration (delay_);
		return tmpTimer;
	}
}
