/*
 * Fires a hitscan shot from the centre of the player's camera view, rate-limited by a Timer built
 * in Start. Callers invoke Fire, which shoots only when the timer's Toggle returns true. FireShots
 * plays the gun sound, raycasts, and applies damage based on the tag of the hit collider. Start
 * must run before Fire, since GunFireTimer is null until then.
 */
using UnityEngine;

public class minigunfiringscript : MonoBehaviour {
	
	public GameObject prefab_timer;
	public GameObject prefab_GroundImpact;
	public GameObject prefab_MetalImpact;
	public GameObject prefab_BloodImpact;
	
	GameObject BulletImpactGround;
	GameObject BulletImpactMetal;
	GameObject BloodImpact;
	
	Timer GunFireTimer;
	
	RaycastHit hit;
	public Camera playerCamera;
	public float timervalue;

	// Use this for initialization
	void Start () 
	{	
		GunFireTimer = CreateTimer(timervalue);
		GunFireTimer.StartTimer();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void Fire()
	{
		if(GunFireTimer.Toggle())
		{
			FireShots();
		}
		
	}
	public void FireShots()
	{
		// Viewport point (0.5, 0.5) is the middle of the screen, so shots follow the crosshair.
		Ray screenCenter = playerCamera.ViewportPointToRay(new Vector3(0.5f , 0.5f));
		Debug.DrawRay(screenCenter.origin , screenCenter.direction * 1000 , Color.red);
		
		// The sound is requested before the raycast, so it plays on misses too.
		GameObject.Find("SoundManager").SendMessage("PlayPlayerGunSound");
		
		if(Physics.Raycast(screenCenter , out hit))
		{
			if(hit.collider.gameObject.tag == "Enemy")
			{
				hit.collider.gameObject.GetComponent<EnemyControlScript>().enemyHealth -= 30;
				BloodImpact = (GameObject)Instantiate(prefab_BloodImpact , hit.point , Quaternion.identity);
				// Sent on every enemy hit, after health has already dropped by 30.
				hit.collider.gameObject.SendMessage("enemy_Death");
				Destroy(BloodImpact , 0.3f);
			}
			else if(hit.collider.tag == "ArmyCar")
			{
				hit.collider.gameObject.GetComponent<ArmyCarHandle>().ArmyCarHealth -= 25;
				BulletImpactMetal = (GameObject)Instantiate(prefab_MetalImpact , hit.point , Quaternion.identity);
				// The check is strictly below zero: health 25 falls to 0 after one hit and
				// survives, then to -25 on the next hit, which triggers destruction.
				if(hit.collider.gameObject.GetComponent<ArmyCarHandle>().ArmyCarHealth < 0)
				{
					// The flag limits ArmyCarDestroy to one message while later hits keep lowering
					// health.
					if(!hit.collider.gameObject.GetComponent<ArmyCarHandle>().isCarDestroyed)
					{
						hit.collider.gameObject.GetComponent<ArmyCarHandle>().isCarDestroyed = true;
						hit.collider.gameObject.SendMessage("ArmyCarDestroy");
					}
				}
				Destroy(BulletImpactMetal , 2);
			}
			else if(hit.collider.tag == "Heli")
			{
				hit.collider.gameObject.GetComponent<HeliAI>().HeliHealth -= 20;
				BulletImpactMetal = (GameObject)Instantiate(prefab_MetalImpact , hit.point , Quaternion.identity);
				if(hit.collider.gameObject.GetComponent<HeliAI>().HeliHealth < 0)
				{
					if(!hit.collider.gameObject.GetComponent<HeliAI>().isHeliDestroyed)
					{
						hit.collider.gameObject.GetComponent<HeliAI>().isHeliDestroyed = true;
						hit.collider.gameObject.SendMessage("Heli_Destroy");
					}
				}
				Destroy(BulletImpactMetal , 2);
			}
			else
			{	
				// Surfaces with any other tag get both ground and metal effects, each removed
				// after 2 seconds.
				BulletImpactGround = (GameObject)Instantiate(prefab_GroundImpact , hit.point , Quaternion.identity);
				BulletImpactMetal = (GameObject)Instantiate(prefab_MetalImpact , hit.point , Quaternion.identity);
				Destroy(BulletImpactGround , 2);
				Destroy(BulletImpactMetal , 2);
			}
		}
	}
	/// <summary>
	/// Each call spawns a new timer object at the origin, with its duration set to delay_.
	/// </summary>
	private Timer CreateTimer(float delay_)
	{
		GameObject timerObject = (GameObject)Instantiate(prefab_timer , Vector3.zero , Quaternion.identity);
		Timer timer = timerObject.GetComponent<Timer>();
		timer.SetTimeDuration(delay_);
		return timer;
	}
}
