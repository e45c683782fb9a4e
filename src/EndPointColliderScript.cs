using UnityEngine;

public class EndPointColliderScript : MonoBehaviour
{

	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}

	void OnCollisionEnter (Collision collision)
	{
		// Sets the shared EndPoint flag; GameManagerScript.Start clears it.
		if (collision.gameObject.tag == "EndPoint") {
		
			StaticVariables.EndPoint = true;
		}
	}
}
