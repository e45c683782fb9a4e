/*
 * While Fire1 is held, spawns projectile clones at this transform, at most one every fireRate
 * seconds. Each clone is sent along the transform's forward axis at speed.
 */
using UnityEngine;

public class ShootBullet1 : MonoBehaviour {


    public  GameObject projectile;
    public float fireRate = 0.1f;
    public float speed = 500f;
    internal float nextFire = 0.0f;
    RaycastHit Hit;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.touchCount > 0)
        {
               Debug.Log("Screen touched");
        }

        if (Input.GetButton("Fire1") && Time.time > nextFire)
        {
            // With Time.time 3.0 and fireRate 0.1, the next shot can come only once Time.time
            // passes 3.1.
            nextFire = Time.time + fireRate;
            GameObject clone = (GameObject)Instantiate(projectile, transform.position, transform.rotation);
            // The projectile prefab must carry a Rigidbody for this velocity to be set.
            clone.GetComponent<Rigidbody>().velocity = transform.forward * speed;
        }
	}
}
