/*
 * Makes a soldier face the player every frame. Within 170 units, and while not destroyed, it plays
 * its shooting clip and lowers the shared player health by one each time its timer toggles, with a
 * muzzle flash and a gun sound. enemy_Death slows time, hides the pause controls and plays the
 * death animation, and Enemy_Destroy later restores these and adds to the death count.
 */
using UnityEngine;

public class EnemyControlScript : MonoBehaviour
{
	[System.Serializable]
	public class Anim
	{
		public AnimationClip Shooting;
		public AnimationClip DeathAnimation;
	}

	public bool isCarSoldier;
	public Anim anim;
	public GameObject prefab_timer;
	private Timer PlayerHealthTimer;
	private Transform target;
	bool Alive = true;
	public int enemyHealth=100;
	public bool isDestroyed;
	public GameObject MuzzleParticle;
	GameObject player;
	public bool isSoldierAlive=true;

	void Start ()
	{
		// Each soldier gets its own Timer, set to a random duration between 1 and 1.5 seconds.
		PlayerHealthTimer = CreateTimer (Random.Range(1f,1.5f));
		PlayerHealthTimer.StartTimer ();
		player = GameObject.FindGameObjectWithTag ("MainPlayer");
		target = player.transform;
	}

	void Update ()
	{
		transform.LookAt (target);
		float distanceFromPlayer = Vector3.Distance (target.transform.position, transform.position);
		if (distanceFromPlayer < 170 &&!isDestroyed) {
			lookTowardsPlayer ();
		}

	}

	void lookTowardsPlayer ()
	{
		gameObject.GetComponent<Animation> ().Play (anim.Shooting.name);
		if (PlayerHealthTimer.Toggle ()) {
			GameObject.Find ("SoundManager").SendMessage ("PlaySoldierGunSound");
			MuzzleParticle.SetActive (true);
			Invoke ("MuzzleFireDisable", 0.2f);
			StaticVariables.PlayerHealth--;
		}

	}

	public void enemy_Death ()
	{
		// Health must be strictly below zero, so exactly 0 does not kill, and isDestroyed turns
		// any repeated call into a no-op.
		if (!isDestroyed && enemyHealth < 0) {
			isDestroyed = true;
			StaticVariables.isSoldierDead = true;
			GameObject.Find ("SoundManager").SendMessage ("Play_EnemyDie_Sound");	
			GameObject.Find("Script").GetComponent<PauseMenuButtons>().PlayButton.SetActive(false);		
			GameObject.Find("Script").GetComponent<PauseMenuButtons>().MapCamera.SetActive(false);
			// Invoke runs on scaled time, so at 0.3 speed the 1.5 s delay before Enemy_Destroy
			// lasts about 5 real seconds.
			Time.timeScale = 0.3f;
			gameObject.transform.GetChild (0).gameObject.SetActive (true);
			gameObject.GetComponent<Animation> ().Play ("Death");
			Invoke ("Enemy_Destroy", 1.5F);
	}
	
}

	public void Enemy_Destroy ()
	{
		
		// A soldier riding a car clears isSoldierAlive here, so ArmyCarHandle.CountIncrement does
		// not count it again.
		if (isCarSoldier) {
			
			gameObject.GetComponentInParent<NavMeshAgent>().enabled=false;
			isSoldierAlive=false;
		}
		
		gameObject.transform.GetChild (5).gameObject.SetActive (false);
		gameObject.transform.GetChild (0).gameObject.SetActive (false);
		
		StaticVariables.isSoldierDead = false;
		GameObject.Find("Script").GetComponent<PauseMenuButtons>().PlayButton.SetActive(true);
		GameObject.Find("Script").GetComponent<PauseMenuButtons>().MapCamera.SetActive(true);
			StaticVariables.SoldierDeathCount++;
			Time.timeScale = 1f;

		
	}

	void MuzzleFireDisable ()
	{
		MuzzleParticle.SetActive (false);
	}

	private Timer CreateTimer (float delay_)
	{
		GameObject tmpTimerObj = (GameObject)Instantiate (prefab_timer,
			                         Vector3.zero, Quaternion.identity);
		Timer tmpTimer = tmpTimerObj.GetComponent<Timer> ();
		tmpTimer.SetTimeDuration (delay_);
		return tmpTimer;
	}
}
