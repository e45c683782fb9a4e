/*
 * On the first Con1 trigger contact, this parents the object tagged C1 to the crane hook so that
 * it moves with the hook.
 */
using UnityEngine;

public class Crane_CollideManager : MonoBehaviour
{
	bool come;
	public GameObject CraneHook;
	public	Transform C1;
	
	void Start ()
	{
	
	}
	
	void OnTriggerEnter (Collider other)
	{
		print ("come");
		C1 = GameObject.FindWithTag ("C1").transform;
		if (other.gameObject.tag == "Con1" && !come) {
			print ("tigger");
			
			come = true;

			C1.transform.SetParent (CraneHook.transform);
		}
	}

	void Update ()
	{
	
	}
}
