/*
 * Turns the object around its Y axis by each moving touch's horizontal delta times sensitivityX,
 * unless the game is over or paused.
 */
using UnityEngine;

public class FPSTouchRotation : MonoBehaviour
{
	float rotationY = 0F;
	Transform currentPosition; 
	public float sensitivityX = 10F;
	public float minimumX = -360F;
	public float maximumX = 360F;

	void Start ()
	{
	
	}
	
	void Update ()
	{
		int fingerCount = Input.touchCount;
		if (Input.touchCount > 0 && !StaticVariables.isGameOver && !StaticVariables.isGamePause) {
				for (int i = 0; i < fingerCount; i++) {
			
					// Touches that have just begun or are held still add no rotation.
					if (Input.GetTouch (i).phase == TouchPhase.Moved) {
				
					transform.Rotate (0f, Input.GetTouch (i).deltaPosition.x * sensitivityX, 0f);

				}
			}
		}
	}

}
