/*
 * Tilts the gun up and down from vertical touch drags while the game is neither over nor paused.
 */
using UnityEngine;

public class FPSGunRotation : MonoBehaviour
{
	float rotationY = 0F;
	public float sensitivityY = 0.5f;
	public float minimumY = -60F;
	public float maximumY = 60F;

	void Start ()
	{
	
	}
	
	void Update ()
	{
		Debug.Log ("is game pause variable" + StaticVariables.isGamePause);
		Debug.Log ("is game over variable" + StaticVariables.isGameOver);
		if (Input.touchCount > 0 && !StaticVariables.isGameOver && !StaticVariables.isGamePause) {
				Debug.Log ("inside game pause variable" + StaticVariables.isGamePause);
				Debug.Log ("inside game over variable" + StaticVariables.isGameOver);
			
				int fingerCount = Input.touchCount;
				if (Input.touchCount > 0) {
					for (int i = 0; i < fingerCount; i++) {
					// Each touch's vertical delta is scaled, added and clamped to
					// minimumY..maximumY, then written negated as the local X angle, keeping Y and
					// zeroing Z; for example, a 40 px drag at 0.5 adds 20 degrees.
					rotationY += Input.GetTouch (i).deltaPosition.y * sensitivityY;
						rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
						transform.localEulerAngles = new Vector3 (-rotationY, transform.localEulerAngles.y, 0);
				}

			}
		}
	}
}
