/*
 * Drives an enemy helicopter toward Target. More than 300 units away, it turns level toward the
 * target and flies straight at it. Inside that range, MovementTimer switches it back and forth
 * between flying forward and hovering while firing. Firing takes one point of player health each
 * time the muzzle particle system restarts, and Heli_Destroy plays a blast, counts the kill and
 * removes the helicopter.
 */
using UnityEngine;

public class HeliAI : MonoBehaviour {

	private CharacterController Controller;
	private Vector3 Forward;
	public GameObject Target;

	private Timer MovementTimer;
	private bool isTargetInRange;
	private bool isfiring;
	public GameObject prefab_timer; 
	private Timer heliFireTimer;
	public GameObject HeliGunMuzzle;
	public bool isDestroyed = false;
	public int HeliHealth = 100;
	public GameObject HeliDestroyBlast;
	public bool isHeliDestroyed = false;
	void Start () 
	{
		transform.LookAt(new Vector3(Target.transform.position.x,transform.position.y ,Target.transform.position.z)) ; 
		Controller = gameObject.GetComponent<CharacterController>();
		// Each helicopter draws its own switching interval between 1.5 and 3 s.
		MovementTimer = CreateTimer (Random.Range(1.5f,3f));
		heliFireTimer = CreateTimer (0.5f);

	}
	void OnEnable()
	{
		GameObject.Find ("SoundManager").SendMessage ("PlayHeliSound");
	}
	void Update () 
	{
				if (!isDestroyed) {
						// Damage is tied to particle playback: health drops once each time the
						// muzzle effect restarts, not once per frame.
						if (isTargetInRange && isfiring) {
								if (!HeliGunMuzzle.GetComponent<ParticleSystem> ().isPlaying) {
										HeliGunMuzzle.GetComponent<ParticleSystem> ().Play ();
										StaticVariables.PlayerHealth--;
								}
						} else {
								if (HeliGunMuzzle.GetComponent<ParticleSystem> ().isPlaying) {
										HeliGunMuzzle.GetComponent<ParticleSystem> ().Stop ();
								}
						}
						if (isTargetInRange) {
								MovementTimer.StartTimer ();
								if (isfiring) {
										// While firing, the helicopter pitches to face the target
										// fully; the other LookAt calls keep its own height so it
										// stays level.
										transform.LookAt (new Vector3 (Target.transform.position.x, Target.transform.position.y, Target.transform.position.z)); 
										heliFireTimer.StartTimer ();
										if (heliFireTimer.Toggle ()) {
												GameObject.Find ("SoundManager").SendMessage ("PlayHeliGunSound");
										}
								} else {
										heliFireTimer.Stop ();
										Forward = transform.TransformDirection (Vector3.forward);
										Controller.Move (Forward);
								}
								if (MovementTimer.Toggle ()) {
										isfiring = !isfiring;
										transform.LookAt (new Vector3 (Target.transform.position.x, transform.position.y, Target.transform.position.z)); 
								}
						} else {
								transform.LookAt (new Vector3 (Target.transform.position.x, transform.position.y, Target.transform.position.z)); 
								Forward = transform.TransformDirection (Vector3.forward);
								Controller.Move (Forward);
						}
						// The range result set here is used on the next frame.
						if (Vector3.Distance (gameObject.transform.position, Target.transform.position) < 300f) {
								isTargetInRange = true; 
						} else {
								isTargetInRange = false;
						}
				}
	}
	Timer CreateTimer (float delay_)
	{
		GameObject g = (GameObject)Instantiate (prefab_timer, Vector3.zero, Quaternion.identity);
		Timer T = g.GetComponent<Timer> ();
				T.SetTimeDuration (delay_);
				return T;
		}

	void InitailaizeFullFire()
	{
		isDestroyed = true;
		GameObject.Find ("SoundManager").SendMessage ("StopHeliSound");
		GameObject newblast1 = (GameObject)Instantiate (HeliDestroyBlast, this.gameObject.transform.position, this.transform.rotation);
		// CountIncrement at 0.5 s must run before the object is destroyed at 0.6 s, because
		// pending Invoke calls are dropped with the object and the kill would go uncounted.
		Invoke ("CountIncrement", 0.5f);
		Destroy (newblast1, 1.5f);
		Destroy (this.gameObject, 0.6f);
	}
	public void Heli_Destroy()
	{
		InitailaizeFullFire ();
	}
	void CountIncrement()
	{
		StaticVariables.HeliDestroyCount++;
	}
}
