/*
 * Destroys an army car with a blast effect, counts the car at once, and shortly after counts a
 * soldier death if the child soldier was still alive.
 */
using UnityEngine;

public class ArmyCarHandle : MonoBehaviour {

	public GameObject ArmyCarDestroyBlast;
	public int ArmyCarHealth=100;
	public bool isCarDestroyed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}



	public void InitailaizeBlast() {

		GameObject clone = (GameObject)Instantiate (ArmyCarDestroyBlast, gameObject.transform.position, transform.rotation);
		Invoke ("CountIncrement", 0.4f);
		Destroy (clone, 1);
		Destroy (gameObject, 0.5f);
	
	}

	public void ArmyCarDestroy(){
	
		InitailaizeBlast ();
		StaticVariables.CarDestroyCount++;
	
	}
	/// <summary>
	/// Runs 0.4 s after the blast, which is before the car object is removed at 0.5 s, so the child
	/// soldier can still be read here.
	/// </summary>
	void CountIncrement() {


		if (gameObject.GetComponentInChildren<EnemyControlScript> ().isSoldierAlive) {
			StaticVariables.SoldierDeathCount++;
			Debug.Log ("Soldier Died :" + StaticVariables.SoldierDeathCount);
		}
	}



}
