/*
 * Drives the combat code through the engine: the player's minigun held via FireButtonClick, hits
 * on soldiers, army cars and helicopters, soldiers and helicopters shooting back, and the Fire1
 * guns. Each test starts from Level or Fresh, so the engine and StaticVariables are reset, then
 * advances time with Frame (1/60 s) and Run and checks health, counters, played clips and which
 * objects exist. The helpers build targets as spheres that the stub Physics.Raycast can meet.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;
using static Scenes;

public class CombatTests
{
	static GameObject Prefab => Find ("CameraPlayer").GetComponent<GameManagerScript> ().Enemy_prefab;

	static AudioSource Sound => Find ("SoundManager").GetComponent<AudioSource> ();

	/// <summary>
	/// Counts every play of the named clip on the SoundManager's AudioSource since the level was
	/// built, so shot counts can be read from sound.
	/// </summary>
	static int Played (string clip) => Sound.played.Count (c => c.name == clip);

	static FireButtonClick FireButton => GameObject.FindWithTag ("FireButton").GetComponent<FireButtonClick> ();

	static GameObject Soldier (Vector3 position) => (GameObject)Object.Instantiate (Prefab, position, Quaternion.identity);

	/// <summary>
	/// A named, tagged object with a radius-2 collider at (0, 2, distance), straight down +z from
	/// the origin, where the crosshair ray can meet it.
	/// </summary>
	static GameObject Target (string tag, float distance)
	{
		GameObject target = Make (tag, null, true, tag);
		target.AddComponent<Collider> ().radius = 2;
		target.transform.position = new Vector3 (0, 2, distance);
		return target;
	}

	/// <summary>
	/// Turns a target into an army car with one soldier from the level's enemy prefab as its child;
	/// the soldier sits at (10, 0, 30), off the car's collider, so rays meet the car and not the
	/// soldier.
	/// </summary>
	static ArmyCarHandle ArmyCar (GameObject car)
	{
		car.AddComponent<NavMeshAgent> ();
		ArmyCarHandle handle = car.AddComponent<ArmyCarHandle> ();
		handle.ArmyCarDestroyBlast = Engine.MakePrefab (Make ("Blast"));
		// SetParent keeps the soldier's world position, so it stays at (10, 0, 30) under the car.
		Soldier (new Vector3 (10, 0, 30)).transform.SetParent (car.transform);
		return handle;
	}

	/// <summary>
	/// The helicopter is left inactive while its fields are filled; callers activate it or let the
	/// trigger do so.
	/// </summary>
	static HeliAI Heli (GameObject heli)
	{
		heli.SetActive (false);
		HeliAI ai = heli.AddComponent<HeliAI> ();
		ai.Target = GameObject.FindWithTag ("MainPlayer");
		ai.prefab_timer = Find ("Minigun").GetComponent<minigunfiringscript> ().prefab_timer;
		ai.HeliGunMuzzle = Make ("HeliMuzzle");
		ai.HeliGunMuzzle.AddComponent<ParticleSystem> ();
		ai.HeliDestroyBlast = Engine.MakePrefab (Make ("HeliBlast"));
		return ai;
	}

	[Fact]
	public void HoldingFireShootsTheSoldierInTheCrosshair ()
	{
		Level (1);
		EnemyControlScript soldier = GameObject.FindWithTag ("Enemy").GetComponent<EnemyControlScript> ();
		FireButton.OnPointerDown (null);
		Frame ();
		// One frame of holding fire gives one shot: health 70 and one PlayerGun clip.
		Assert.Equal ((70, 1), (soldier.enemyHealth, Played ("PlayerGun")));
		Assert.True (Shown ("BloodImpact(Clone)"));
		Run (0.35f);
		// Three more shots in 0.35 s take health from 70 to -20, 30 each, and the soldier is
		// destroyed.
		Assert.Equal ((-20, true), (soldier.enemyHealth, soldier.isDestroyed));
		FireButton.OnPointerUp (null);
		Run (1.2f);
		// Four shots in all: none are fired after the soldier dies or the button is released, and
		// the blood impact has gone.
		Assert.Equal (4, Played ("PlayerGun"));
		Assert.False (Shown ("BloodImpact(Clone)"));
	}

	[Fact]
	public void ShotsKeepToTheTimerAndStopWhileASoldierDies ()
	{
		Level (1);
		// Turning the gun camera 36 degrees sends the ray past the soldier, so shots hit nothing
		// and leave no impact.
		Find ("GunCamera").transform.Rotate (0, 36, 0);
		FireButton.OnPointerDown (null);
		Run (1);
		// About one shot per 0.1 s: 9 to 11 in one second.
		Assert.InRange (Played ("PlayerGun"), 9, 11);
		Assert.False (Shown ("GroundImpact(Clone)") || Shown ("MetalImpact(Clone)"));
		EnemyControlScript soldier = GameObject.FindWithTag ("Enemy").GetComponent<EnemyControlScript> ();
		soldier.enemyHealth = -1;
		soldier.enemy_Death ();
		Frame ();
		int shots = Played ("PlayerGun");
		Run (1);
		Assert.Equal (shots, Played ("PlayerGun"));
		// Once a soldier dies, shots stop even with the button still held, and both the button's
		// Up and the barrels' Firing flags stay false.
		Assert.False (FireButton.Up || Find ("Minigun").GetComponent<MiniGunRotation> ().Firing);
	}

	[Fact]
	public void BarrelsSpinUpBeforeTheEffectsStartAndStopOnRelease ()
	{
		Level (2);
		MiniGunRotation gun = Find ("Minigun").GetComponent<MiniGunRotation> ();
		FireButton.OnPointerDown (null);
		// For the first 1.9 s only the barrels spin; the muzzle and shell effects start between
		// 1.9 and 2.1 s.
		Run (1.9f);
		Assert.False (gun.FxMuzzle.isPlaying || gun.FxShells.isPlaying);
		Assert.NotEqual (0f, gun.Barrels.localEulerAngles.z);
		Run (0.2f);
		Assert.True (gun.FxMuzzle.isPlaying && gun.FxShells.isPlaying);
		FireButton.OnPointerUp (null);
		Frame ();
		Assert.False (gun.FxMuzzle.isPlaying || gun.FxShells.isPlaying);
	}

	[Fact]
	public void CarsAndHelicoptersTakeTheirDamageAndAreDestroyedOnceOtherSurfacesGetImpacts ()
	{
		Level (2);
		minigunfiringscript gun = Find ("Minigun").GetComponent<minigunfiringscript> ();
		// The car and the helicopter below both sit at z 30, each shot with 7 or 8 direct
		// FireShots calls, so no timer is involved.
		ArmyCarHandle handle = ArmyCar (Target ("ArmyCar", 30));
		for (int i = 0; i < 7; i++)
			gun.FireShots ();
		// Health runs below zero, yet the car is counted once.
		Assert.Equal ((-75, 1), (handle.ArmyCarHealth, StaticVariables.CarDestroyCount));
		Assert.True (Shown ("MetalImpact(Clone)"));
		Run (1);
		HeliAI ai = Heli (Target ("Heli", 30));
		ai.gameObject.SetActive (true);
		for (int i = 0; i < 8; i++)
			gun.FireShots ();
		Run (1);
		Assert.Equal ((-60, 1), (ai.HeliHealth, StaticVariables.HeliDestroyCount));
		// Two seconds are left for the helicopter to be removed, so the ground target placed at
		// the same spot gets the next shot.
		Run (2);
		Target ("Ground", 30);
		gun.FireShots ();
		Assert.True (Shown ("GroundImpact(Clone)") && Shown ("MetalImpact(Clone)"));
	}

	[Fact]
	public void SoldiersShootThePlayerOnTheirTickAndDieOnceBelowZero ()
	{
		Level (2);
		GameObject s = Soldier (new Vector3 (0, 0, 100));
		EnemyControlScript soldier = s.GetComponent<EnemyControlScript> ();
		Frame ();
		// A soldier 100 units down +z turns to yaw 180 to face the player near the origin.
		Assert.Equal (180f, s.transform.eulerAngles.y, 2);
		Assert.True (s.GetComponent<Animation> ().IsPlaying ("Shooting"));
		Run (1.55f);
		// In 1.55 s one soldier shot lands: one SoldierFire clip and health 100 to 99.
		Assert.Equal ((99f, 1), (StaticVariables.PlayerHealth, Played ("SoldierFire")));
		soldier.enemyHealth = 0;
		soldier.enemy_Death ();
		// Health at exactly 0 does not kill; only below zero does.
		Assert.False (soldier.isDestroyed);
		soldier.enemyHealth = -1;
		soldier.enemy_Death ();
		soldier.enemy_Death ();
		// A second enemy_Death call counts nothing: one SoldierDie clip, and time slows to 0.3
		// while the death plays.
		Assert.Equal ((0.3f, 1), (Time.timeScale, Played ("SoldierDie")));
		Assert.True (s.transform.GetChild (0).gameObject.activeSelf && s.GetComponent<Animation> ().IsPlaying ("Death"));
		Assert.False (Shown ("PlayButton") || Shown ("MapCamera"));
		Run (4.9f);
		// The kill is counted between 4.9 and 5.1 s, when time returns to 1, children 0 and 5 are
		// hidden and the play button and map camera come back.
		Assert.Equal (0, StaticVariables.SoldierDeathCount);
		Run (0.2f);
		Assert.False (s.transform.GetChild (0).gameObject.activeSelf || s.transform.GetChild (5).gameObject.activeSelf);
		Assert.Equal ((1, 1f, 99f), (StaticVariables.SoldierDeathCount, Time.timeScale, StaticVariables.PlayerHealth));
		Assert.True (Shown ("PlayButton") && Shown ("MapCamera"));
	}

	[Fact]
	public void SoldiersBeyondRangeHoldFire ()
	{
		Level (2);
		// At 171 units the soldier never fires in 3 s, while at 100 in the test above it did.
		Soldier (new Vector3 (0, 0, 171));
		Run (3);
		Assert.Equal ((100f, 0), (StaticVariables.PlayerHealth, Played ("SoldierFire")));
	}

	[Fact]
	public void ArmyCarBlastsAndCountsItsLivingSoldier ()
	{
		Level (2);
		GameObject car = Make ("ArmyCar");
		ArmyCar (car).ArmyCarDestroy ();
		Assert.Equal (1, StaticVariables.CarDestroyCount);
		Assert.True (Shown ("Blast(Clone)"));
		// The car's living soldier is counted at 0.45 s; the car object goes between 0.45 and 0.55
		// s, and the blast clone by 1.05 s.
		Run (0.45f);
		Assert.Equal (1, StaticVariables.SoldierDeathCount);
		// Assert.True on a GameObject uses its bool conversion, which turns false once the object
		// is destroyed.
		Assert.True (car);
		Run (0.1f);
		Assert.False (car);
		Assert.True (Shown ("Blast(Clone)"));
		Run (0.5f);
		Assert.False (Shown ("Blast(Clone)"));
	}

	[Fact]
	public void ACarSoldierShotFirstStopsItsCarAndIsNotCountedAgain ()
	{
		Level (2);
		ArmyCarHandle handle = ArmyCar (Make ("ArmyCar"));
		EnemyControlScript soldier = handle.GetComponentInChildren<EnemyControlScript> ();
		// Marks the soldier as riding a car, so its death stops the car's NavMeshAgent.
		soldier.isCarSoldier = true;
		soldier.enemyHealth = -1;
		soldier.enemy_Death ();
		Run (5.1f);
		Assert.False (handle.GetComponent<NavMeshAgent> ().enabled || soldier.isSoldierAlive);
		handle.ArmyCarDestroy ();
		Run (0.6f);
		// The soldier killed first is not counted again when its car blows up: one death and one
		// car.
		Assert.Equal ((1, 1), (StaticVariables.SoldierDeathCount, StaticVariables.CarDestroyCount));
	}

	[Fact]
	public void HelicopterWakesOnItsTriggerClosesInFiresAndIsDestroyed ()
	{
		Level (5);
		GameObject heli = Make ("Helicopter");
		heli.transform.position = new Vector3 (0, 0, 400);
		heli.AddComponent<CharacterController> ();
		HeliAI ai = Heli (heli);
		ParticleSystem muzzle = ai.HeliGunMuzzle.GetComponent<ParticleSystem> ();
		// Slot 4 is the helicopter the level 5 trigger wakes.
		Find ("CameraPlayer").GetComponent<GameManagerScript> ().HeliActivate [4] = heli;
		GameObject trigger = Make ("HeliTrigger");
		HeliTriggerScript wake = trigger.AddComponent<HeliTriggerScript> ();
		wake.EndCollider = Make ("EndCollider", null, false);
		// A collider tagged HeliTrigger entering wakes the helicopter, its sound and the end
		// collider, and the trigger turns itself off.
		trigger.SendMessage ("OnTriggerEnter", Make ("Train", null, true, "HeliTrigger").AddComponent<Collider> ());
		Assert.True (heli.activeSelf && Shown ("HeliBackgroundSound") && Shown ("EndCollider"));
		Assert.False (trigger.activeSelf);
		Frame ();
		Frame ();
		// The helicopter closes in at one unit per frame: 400 to 398 in two frames, and after 1.7
		// s more (102 frames) about 296.
		Assert.Equal (398f, heli.transform.position.z, 3);
		Run (1.7f);
		Assert.InRange (heli.transform.position.z, 290f, 300f);
		Assert.False (muzzle.isPlaying);
		// Waits up to 240 frames (4 s) for the helicopter to start firing, then 0.55 s for the
		// first hit: health 99 and one HeliFire clip.
		for (int i = 0; i < 240 && !muzzle.isPlaying; i++)
			Frame ();
		Run (0.55f);
		Assert.True (muzzle.isPlaying);
		Assert.Equal ((99f, 1), (StaticVariables.PlayerHealth, Played ("HeliFire")));
		ai.Heli_Destroy ();
		Assert.False (Shown ("HeliBackgroundSound"));
		Assert.True (Shown ("HeliBlast(Clone)"));
		Run (0.45f);
		// The kill is counted between 0.45 and 0.55 s after Heli_Destroy, and the object is gone
		// by 0.65 s.
		Assert.Equal (0, StaticVariables.HeliDestroyCount);
		Run (0.1f);
		Assert.Equal (1, StaticVariables.HeliDestroyCount);
		Assert.True (heli);
		Run (0.1f);
		Assert.False (heli);
	}

	[Fact]
	public void OtherGunsFireFromFire1AndLogTheirHits ()
	{
		// No level: a bare scene with one enemy target 40 units down +z and a player at (0, 2, 0)
		// holding both guns.
		Fresh ();
		var log = new System.IO.StringWriter ();
		// Console output is captured here to read the guns' log lines, and restored to standard
		// output before the last check.
		System.Console.SetOut (log);
		Target ("Enemy", 40);
		GameObject player = Make ("Player");
		FireBullets bullets = player.AddComponent<FireBullets> ();
		bullets.prefab_timer = Engine.MakePrefab (Make ("Timer"));
		bullets.prefab_timer.AddComponent<Timer> ();
		bullets.playerCamera = player.AddComponent<Camera> ();
		player.transform.position = new Vector3 (0, 2, 0);
		ShootBullet1 launcher = player.AddComponent<ShootBullet1> ();
		launcher.projectile = Engine.MakePrefab (Make ("Bullet", null, true, "Bullet"));
		launcher.projectile.AddComponent<Rigidbody> ();
		// Facing +x the camera ray misses the enemy, so no tag is logged, while every bullet flies
		// along +x at 500.
		player.transform.Rotate (0, 90, 0);
		Input.SetButton ("Fire1", true);
		Input.SetTouches (new Touch ());
		Run (1);
		Input.SetButton ("Fire1", false);
		Run (1);
		Assert.Contains ("Screen touched", log.ToString ());
		Assert.DoesNotContain ("Name of the Tag is", log.ToString ());
		int count = 0;
		// Each bullet found is deactivated so the next FindWithTag finds another; about ten shots
		// in one second of Fire1.
		for (GameObject b; (b = GameObject.FindWithTag ("Bullet")) != null; b.SetActive (false), count++)
			Assert.Equal (500f, b.GetComponent<Rigidbody> ().velocity.x, 3);
		Assert.InRange (count, 9, 10);
		// Facing +z again, one frame of Fire1 meets the enemy and logs its tag.
		player.transform.Rotate (0, -90, 0);
		Input.SetButton ("Fire1", true);
		Frame ();
		System.Console.SetOut (new System.IO.StreamWriter (System.Console.OpenStandardOutput ()) { AutoFlush = true });
		Assert.Contains ("Name of the Tag isEnemy", log.ToString ());
	}
}
