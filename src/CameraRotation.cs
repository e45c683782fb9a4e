using UnityEngine;

public class CameraRotation : MonoBehaviour {
	public Transform target;
	Vector3 point;
	private float speedMod = 5.0f;
	
	// Use this for initialization
	void Start () {
		// The pivot is captured once; later target movement is not followed.
		point = target.transform.position;
		transform.LookAt (point);
	}
	
	// Update is called once per frame
	void Update () {
		
		// 20 × 5 gives 100 degrees per second around world up.
		transform.RotateAround (point, new Vector3 (0.0f, 1.0f, 0.0f), 20 * Time.deltaTime * speedMod);
	}
	
}
