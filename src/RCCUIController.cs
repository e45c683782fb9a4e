/*
 * Turns a held UI button into an analog value from 0 to 1 that rises by sensitivity per second
 * while pressed and falls at the same rate once released.
 */
using UnityEngine;

public class RCCUIController : MonoBehaviour, UnityEngine.EventSystems.IPointerDownHandler, UnityEngine.EventSystems.IPointerUpHandler {

	public float input;
	public float sensitivity = 3f;

	private bool pressing = false;

	public void OnPointerDown (UnityEngine.EventSystems.PointerEventData eventData) {

		pressing = true;

	}

	public void OnPointerUp (UnityEngine.EventSystems.PointerEventData eventData) {

		pressing = false;

	}

	void Update () {

		if (pressing) {
			input += Time.deltaTime * sensitivity;
		} else {
			input -= Time.deltaTime * sensitivity;
		}

		// The value is clamped so that it stays within 0..1, and at sensitivity 3 a full rise
		// takes about 0.33 s.
		if (input < 0)
			input = 0;
		if (input > 1)
			input = 1;

	}


}
