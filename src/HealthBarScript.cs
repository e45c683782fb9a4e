/*
 * Scales the health bar's width to PlayerHealth over Max_PlayerHealth each frame, ignoring ratios
 * at or below zero.
 */
using UnityEngine;

public class HealthBarScript : MonoBehaviour {

	public GameObject HealthBar;

	void Start () {
	}
	void Update () 
	{
		float d = StaticVariables.PlayerHealth / StaticVariables.Max_PlayerHealth;
		if (d > 0) {
			HealthBar.transform.localScale = new Vector3(d,HealthBar.transform.localScale.y,HealthBar.transform.localScale.z);
		}
	}
}
