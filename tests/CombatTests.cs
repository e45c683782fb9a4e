using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests
{
	static GameObject Prefab => Game.Find ("CameraPlayer").GetComponent<GameManagerScript> ().Enemy_prefab;

	static AudioSource Sound => Game.Find ("SoundManager").GetComponent<AudioSource> ();

	static int Played (string clip) => Sound.played.Count (c => c.name == clip);

	static FireButtonClick FireButton => GameObject.FindWithTag ("FireButton").GetComponent<FireButtonClick> ();

	static GameObject Soldier (Vector3 position) => (GameObject)Object.Instantiate (Prefab, position, Quaternion.identity);

	static GameObject Target (string tag, float distance)
	{
		GameObject target = Scenes.Make (tag, null, true, tag);
		target.AddComponent<Collider> ().radius = 2;
		target.transform.position = new Vector3 (0, 2, distance);
		return target;
	}

	[Fact]
	public void HoldingFireShootsTheSoldierInTheCrosshair ()
	{
		Game.Level (1);
		EnemyControlScript soldier = GameObject.FindWithTag ("Enemy").GetComponent<EnemyControlScript> ();
		FireButton.OnPointerDown (null);
		Game.Frame ();
		Assert.Equal ((70, 1), (soldier.enemyHealth, Played ("PlayerGun")));
		Assert.True (Game.Shown ("BloodImpact(Clone)"));
		Scenes.Run (0.35f);
		Assert.Equal ((-20, true), (soldier.enemyHealth, soldier.isDestroyed));
		FireButton.OnPointerUp (null);
		Scenes.Run (1.2f);
		Assert.Equal (4, Played ("PlayerGun"));
		Assert.False (Game.Shown ("BloodImpact(Clone)"));
	}

	[Fact]
	public void ShotsKeepToTheTimerAndStopWhileASoldierDies ()
	{
		Game.Level (1);
		Game.Find ("GunCamera").transform.Rotate (0, 36, 0);
		FireButton.OnPointerDown (null);
		Scenes.Run (1);
		Assert.InRange (Played ("PlayerGun"), 9, 11);
		Assert.False (Game.Shown ("GroundImpact(Clone)") || Game.Shown ("MetalImpact(Clone)"));
		EnemyControlScript soldier = GameObject.FindWithTag ("Enemy").GetComponent<EnemyControlScript> ();
		soldier.enemyHealth = -1;
		soldier.enemy_Death ();
		Game.Frame ();
		int shots = Played ("PlayerGun");
		Scenes.Run (1);
		Assert.Equal (shots, Played ("PlayerGun"));
		Assert.False (FireButton.Up || Game.Find ("Minigun").GetComponent<MiniGunRotation> ().Firing);
	}

	[Fact]
	public void BarrelsSpinUpBeforeTheEffectsStartAndStopOnRelease ()
	{
		Game.Level (2);
		MiniGunRotation gun = Game.Find ("Minigun").GetComponent<MiniGunRotation> ();
		FireButton.OnPointerDown (null);
		Scenes.Run (1.9f);
		Assert.False (gun.FxMuzzle.isPlaying || gun.FxShells.isPlaying);
		Assert.NotEqual (0f, gun.Barrels.localEulerAngles.z);
		Scenes.Run (0.2f);
		Assert.True (gun.FxMuzzle.isPlaying && gun.FxShells.isPlaying);
		FireButton.OnPointerUp (null);
		Game.Frame ();
		Assert.False (gun.FxMuzzle.isPlaying || gun.FxShells.isPlaying);
	}

	[Fact]
	public void CarsAndHelicoptersTakeTheirDamageAndAreDestroyedOnceOtherSurfacesGetImpacts ()
	{
		Game.Level (2);
		minigunfiringscript gun = Game.Find ("Minigun").GetComponent<minigunfiringscript> ();
		GameObject car = Target ("ArmyCar", 30);
		ArmyCarHandle handle = car.AddComponent<ArmyCarHandle> ();
		handle.ArmyCarDestroyBlast = Engine.MakePrefab (Scenes.Make ("Blast"));
		Soldier (new Vector3 (10, 0, 30)).transform.SetParent (car.transform);
		for (int i = 0; i < 7; i++)
			gun.FireShots ();
		Assert.Equal ((-75, 1), (handle.ArmyCarHealth, StaticVariables.CarDestroyCount));
		Assert.True (Game.Shown ("MetalImpact(Clone)"));
		Scenes.Run (1);
		GameObject heli = Target ("Heli", 30);
		heli.SetActive (false);
		HeliAI ai = heli.AddComponent<HeliAI> ();
		ai.Target = GameObject.FindWithTag ("MainPlayer");
		ai.prefab_timer = gun.prefab_timer;
		ai.HeliGunMuzzle = Scenes.Make ("HeliMuzzle");
		ai.HeliGunMuzzle.AddComponent<ParticleSystem> ();
		ai.HeliDestroyBlast = handle.ArmyCarDestroyBlast;
		heli.SetActive (true);
		for (int i = 0; i < 8; i++)
			gun.FireShots ();
		Scenes.Run (1);
		Assert.Equal ((-60, 1), (ai.HeliHealth, StaticVariables.HeliDestroyCount));
		Scenes.Run (2);
		Target ("Ground", 30);
		gun.FireShots ();
		Assert.True (Game.Shown ("GroundImpact(Clone)") && Game.Shown ("MetalImpact(Clone)"));
	}

	[Fact]
	public void SoldiersShootThePlayerOnTheirTickAndDieOnceBelowZero ()
	{
		Game.Level (2);
		GameObject s = Soldier (new Vector3 (0, 0, 100));
		EnemyControlScript soldier = s.GetComponent<EnemyControlScript> ();
		Game.Frame ();
		Assert.Equal (180f, s.transform.eulerAngles.y, 2);
		Assert.True (s.GetComponent<Animation> ().IsPlaying ("Shooting"));
		Scenes.Run (1.55f);
		Assert.Equal ((99f, 1), (StaticVariables.PlayerHealth, Played ("SoldierFire")));
		soldier.enemyHealth = 0;
		soldier.enemy_Death ();
		Assert.False (soldier.isDestroyed);
		soldier.enemyHealth = -1;
		soldier.enemy_Death ();
		soldier.enemy_Death ();
		Assert.Equal ((0.3f, 1), (Time.timeScale, Played ("SoldierDie")));
		Assert.True (s.transform.GetChild (0).gameObject.activeSelf && s.GetComponent<Animation> ().IsPlaying ("Death"));
		Assert.False (Game.Shown ("PlayButton") || Game.Shown ("MapCamera"));
		Scenes.Run (4.9f);
		Assert.Equal (0, StaticVariables.SoldierDeathCount);
		Scenes.Run (0.2f);
		Assert.False (s.transform.GetChild (0).gameObject.activeSelf || s.transform.GetChild (5).gameObject.activeSelf);
		Assert.Equal ((1, 1f, 99f), (StaticVariables.SoldierDeathCount, Time.timeScale, StaticVariables.PlayerHealth));
		Assert.True (Game.Shown ("PlayButton") && Game.Shown ("MapCamera"));
	}

	[Fact]
	public void SoldiersBeyondRangeHoldFire ()
	{
		Game.Level (2);
		Soldier (new Vector3 (0, 0, 171));
		Scenes.Run (3);
		Assert.Equal ((100f, 0), (StaticVariables.PlayerHealth, Played ("SoldierFire")));
	}

	[Fact]
	public void ArmyCarBlastsAndCountsItsLivingSoldier ()
	{
		Game.Level (2);
		GameObject car = Scenes.Make ("ArmyCar", null, true, "ArmyCar");
		car.AddComponent<NavMeshAgent> ();
		ArmyCarHandle handle = car.AddComponent<ArmyCarHandle> ();
		handle.ArmyCarDestroyBlast = Engine.MakePrefab (Scenes.Make ("Blast"));
		Soldier (new Vector3 (0, 0, 50)).transform.SetParent (car.transform);
		handle.ArmyCarDestroy ();
		Assert.Equal (1, StaticVariables.CarDestroyCount);
		Assert.True (Game.Shown ("Blast(Clone)"));
		Scenes.Run (0.45f);
		Assert.Equal (1, StaticVariables.SoldierDeathCount);
		Assert.True (car);
		Scenes.Run (0.1f);
		Assert.False (car);
		Assert.True (Game.Shown ("Blast(Clone)"));
		Scenes.Run (0.5f);
		Assert.False (Game.Shown ("Blast(Clone)"));
	}

	[Fact]
	public void ACarSoldierShotFirstStopsItsCarAndIsNotCountedAgain ()
	{
		Game.Level (2);
		GameObject car = Scenes.Make ("ArmyCar", null, true, "ArmyCar");
		NavMeshAgent agent = car.AddComponent<NavMeshAgent> ();
		ArmyCarHandle handle = car.AddComponent<ArmyCarHandle> ();
		handle.ArmyCarDestroyBlast = Engine.MakePrefab (Scenes.Make ("Blast"));
		EnemyControlScript soldier = Soldier (new Vector3 (0, 0, 50)).GetComponent<EnemyControlScript> ();
		soldier.transform.SetParent (car.transform);
		soldier.isCarSoldier = true;
		soldier.enemyHealth = -1;
		soldier.enemy_Death ();
		Scenes.Run (5.1f);
		Assert.False (agent.enabled || soldier.isSoldierAlive);
		handle.ArmyCarDestroy ();
		Scenes.Run (0.6f);
		Assert.Equal ((1, 1), (StaticVariables.SoldierDeathCount, StaticVariables.CarDestroyCount));
	}

	[Fact]
	public void HelicopterWakesOnItsTriggerClosesInFiresAndIsDestroyed ()
	{
		Game.Level (5);
		GameObject heli = Scenes.Make ("Helicopter", null, false, "Heli");
		heli.transform.position = new Vector3 (0, 0, 400);
		heli.AddComponent<CharacterController> ();
		HeliAI ai = heli.AddComponent<HeliAI> ();
		ai.Target = GameObject.FindWithTag ("MainPlayer");
		ai.prefab_timer = Game.Find ("Minigun").GetComponent<minigunfiringscript> ().prefab_timer;
		ai.HeliGunMuzzle = Scenes.Make ("HeliMuzzle");
		ParticleSystem muzzle = ai.HeliGunMuzzle.AddComponent<ParticleSystem> ();
		ai.HeliDestroyBlast = Engine.MakePrefab (Scenes.Make ("HeliBlast"));
		Game.Find ("CameraPlayer").GetComponent<GameManagerScript> ().HeliActivate [4] = heli;
		GameObject trigger = Scenes.Make ("HeliTrigger");
		HeliTriggerScript wake = trigger.AddComponent<HeliTriggerScript> ();
		wake.EndCollider = Scenes.Make ("EndCollider", null, false);
		trigger.SendMessage ("OnTriggerEnter", Scenes.Make ("Train", null, true, "HeliTrigger").AddComponent<Collider> ());
		Assert.True (heli.activeSelf && Game.Shown ("HeliBackgroundSound") && Game.Shown ("EndCollider"));
		Assert.False (trigger.activeSelf);
		Game.Frame ();
		Game.Frame ();
		Assert.Equal (398f, heli.transform.position.z, 3);
		Scenes.Run (1.7f);
		Assert.InRange (heli.transform.position.z, 290f, 300f);
		Assert.False (muzzle.isPlaying);
		for (int i = 0; i < 240 && !muzzle.isPlaying; i++)
			Game.Frame ();
		Scenes.Run (0.55f);
		Assert.True (muzzle.isPlaying);
		Assert.Equal ((99f, 1), (StaticVariables.PlayerHealth, Played ("HeliFire")));
		ai.Heli_Destroy ();
		Assert.False (Game.Shown ("HeliBackgroundSound"));
		Assert.True (Game.Shown ("HeliBlast(Clone)"));
		Scenes.Run (0.45f);
		Assert.Equal (0, StaticVariables.HeliDestroyCount);
		Scenes.Run (0.1f);
		Assert.Equal (1, StaticVariables.HeliDestroyCount);
		Assert.True (heli);
		Scenes.Run (0.1f);
		Assert.False (heli);
	}

	[Fact]
	public void OtherGunsFireFromFire1AndLogTheirHits ()
	{
		Game.Fresh ();
		var log = new System.IO.StringWriter ();
		System.Console.SetOut (log);
		Target ("Enemy", 40);
		GameObject player = Scenes.Make ("Player");
		FireBullets bullets = player.AddComponent<FireBullets> ();
		bullets.prefab_timer = Engine.MakePrefab (Scenes.Make ("Timer"));
		bullets.prefab_timer.AddComponent<Timer> ();
		bullets.playerCamera = player.AddComponent<Camera> ();
		player.transform.position = new Vector3 (0, 2, 0);
		ShootBullet1 launcher = player.AddComponent<ShootBullet1> ();
		launcher.projectile = Engine.MakePrefab (Scenes.Make ("Bullet", null, true, "Bullet"));
		launcher.projectile.AddComponent<Rigidbody> ();
		player.transform.Rotate (0, 90, 0);
		Input.SetButton ("Fire1", true);
		Input.SetTouches (new Touch ());
		Scenes.Run (1);
		Input.SetButton ("Fire1", false);
		Scenes.Run (1);
		Assert.Contains ("Screen touched", log.ToString ());
		Assert.DoesNotContain ("Name of the Tag is", log.ToString ());
		int count = 0;
		for (GameObject b; (b = GameObject.FindWithTag ("Bullet")) != null; b.SetActive (false), count++)
			Assert.Equal (500f, b.GetComponent<Rigidbody> ().velocity.x, 3);
		Assert.InRange (count, 9, 10);
		player.transform.Rotate (0, -90, 0);
		Input.SetButton ("Fire1", true);
		Game.Frame ();
		System.Console.SetOut (new System.IO.StreamWriter (System.Console.OpenStandardOutput ()) { AutoFlush = true });
		Assert.Contains ("Name of the Tag isEnemy", log.ToString ());
	}
}
