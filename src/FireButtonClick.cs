/*
 * Each on-screen button carries this script, and its tag picks the single flag that pointer down
 * sets and pointer up clears. The FireButton also switches the minigun's Firing state and, while
 * held, sends Fire every frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class FireButtonClick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	public bool down, HeightUp, HeightDown, Left, Right, Up, ForkUp, ForkDown;
	public GameObject Minigun;

	void Start ()
	{
	
	}
	
	void Update ()
	{
		if (Up) {
			Minigun.SendMessage ("Fire");
		}

		// During a soldier's death animation, Up is cleared every frame, so firing stops even
		// while the button is still held and resumes only after a new press.
		if (StaticVariables.isSoldierDead) {
			Debug.Log ("Test Soldier Dead");
			Up = false;
			Minigun.GetComponent<MiniGunRotation> ().Firing = false;
		}
	}
	
	public void OnPointerDown (PointerEventData eventData)
	{
		if (this.gameObject.tag == "FireButton") {
			Up = true;
			Minigun.GetComponent<MiniGunRotation> ().Firing = true;
		}
		
		if (this.gameObject.tag == "HeightUp") {
			HeightUp = true;
		}
		
		if (this.gameObject.tag == "HeightDown") {
			HeightDown = true;
		}
		
		if (this.gameObject.tag == "Down") {
			down = true;
		}
		
		if (this.gameObject.tag == "Left") {
			Left = true;
		}
		
		if (this.gameObject.tag == "Right") {
			Right = true;
		}

		if (this.gameObject.tag == "ForkUp") {
			ForkUp = true;
		}
		if (this.gameObject.tag == "ForkDown") {
			ForkDown = true;
		}
	}
	
	public void OnPointerUp (PointerEventData eventData)
	{
		if (this.gameObject.tag == "FireButton") {
			Up = false;
			Minigun.GetComponent<MiniGunRotation> ().Firing = false;
		}
		
		if (this.gameObject.tag == "HeightUp") {
			HeightUp = false;
		}
		
		if (this.gameObject.tag == "HeightDown") {
			HeightDown = false;
		}
		
		if (this.gameObject.tag == "Down") {
			down = false;
		}
		
		if (this.gameObject.tag == "Left") {
			Left = false;
		}
		
		if (this.gameObject.tag == "Right") {
			Right = false;
		}

		if (this.gameObject.tag == "ForkUp") {
			ForkUp = false;
		}
		if (this.gameObject.tag == "ForkDown") {
			ForkDown = false;
		}
	}
}
