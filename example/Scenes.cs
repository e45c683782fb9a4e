// The host's part: builds each level in code, as the game's scenes hold it, with only the objects,
// components, names, tags and field values that the scripts of that scene use.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Runs as Engine.LoadScene once a level load has cleared the scene, so every object a level
	/// needs is made here from nothing. Names are matched case by case: "levelSelection" builds the
	/// level grid and "LevelSelection" builds the carousel. Any other name builds nothing after the
	/// log line.
	/// </summary>
	public static void Build (string name)
	{
		Console.WriteLine ("Level loaded: " + name);
		switch (name) {
		case "Splash":
			Make ("SplashScreen").AddComponent<SplashScreen> ();
			break;
		case "MainMenu":
			Make ("MainMenu").AddComponent<MainMenuScript> ().loadingIMg = Make ("LoadingImage", null, false);
			break;
		case "levelSelection":
			LevelSelection ();
			break;
		case "LevelSelection":
			Carousel ();
			break;
		case "GamePlaygunshipbattletrain":
			GamePlay ();
			break;
		}
	}

	// Steps frames at 60 a second for the given seconds of real time.
	public static void Run (float seconds)
	{
		// Math.Round turns the seconds into a count of frames: 1.5 gives 90, 1/60 gives 1 and 2/60
		// gives 2. Half a frame or less rounds to 0 and runs no frame.
		for (int i = 0; i < Math.Round (seconds * 60); i++)
			Engine.Frame (1 / 60f);
	}

	public static GameObject Make (string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		GameObject g = new GameObject (name) { tag = tag };
		g.transform.SetParent (parent == null ? null : parent.transform);
		// An object made inactive takes components without any OnEnable call, because AddComponent
		// enables scripts only on objects active in the hierarchy. They get that call when
		// SetActive (true) wakes the object.
		g.SetActive (active);
		return g;
	}

	/// <summary>
	/// Each label sits alone at the root and is active, so GameObject.Find can reach it by name, as
	/// Program does for SoldierCount and TimeText.
	/// </summary>
	static Text Label (string name) => Make (name).AddComponent<Text> ();

	static void LevelSelection ()
	{
		Make ("StartAppCaller").AddComponent<StartAppShowScript> ();
		LevelSelectionScript grid = Make ("LevelSelection").AddComponent<LevelSelectionScript> ();
		grid.Levels = Make ("Levels");
		// Makes ten slots, Level1 to Level10, under Levels, and gives each one a child named Lock.
		for (int i = 1; i <= 10; i++)
			Make ("Lock", Make ("Level" + i, grid.Levels));
		grid.LoadingScreen = Make ("LoadingScreen", null, false);
	}

	// The level carousel that Next on the success and pause screens opens.
	static void Carousel ()
	{
		LevelSelection carousel = Make ("Carousel").AddComponent<LevelSelection> ();
		carousel.Levels = new Sprite[10];
		// Sprite i is named Level(i + 1), so index 0 shows Level1. Program prints the shown
		// sprite's name to check which level the carousel opened on.
		for (int i = 0; i < 10; i++)
			carousel.Levels [i] = new Sprite { name = "Level" + (i + 1) };
		carousel.sp = Make ("Preview").AddComponent<Image> ();
		carousel.LevelNo = Label ("LevelNo");
		carousel.loadingIMg = Make ("Loading");
		carousel.farBtn = Make ("Forward");
		carousel.BackBtn = Make ("Back");
		carousel.LockBtn = Make ("Lock");
		carousel.SelectBtn = Make ("Select");
	}

	/// <summary>
	/// AddComponent on an active object calls the script's OnEnable at once, before the fields set
	/// on the following lines. A script that reads them in OnEnable therefore sees defaults. Start
	/// comes with the next frame, once all of this is wired.
	/// </summary>
	static void GamePlay ()
	{
		GameObject player = Make ("Player", null, true, "MainPlayer");
		Make ("Pivot", player, true, "Pivot");
		GameObject gunCamera = Make ("GunCamera", player);
		// Puts the gun camera at height 2, the same height as the spawn points below, so the aim
		// from here to each point is level.
		gunCamera.transform.localPosition = new Vector3 (0, 2, 0);
		gunCamera.AddComponent<FPSTouchRotation> ();

		// The timer leaves the scene before its Timer is added, so that script gets no OnEnable or
		// Start and is never found. It runs only in copies made by Instantiate.
		GameObject timer = Engine.MakePrefab (Make ("Timer"));
		timer.AddComponent<Timer> ();
		GameObject soldier = Engine.MakePrefab (Make ("Soldier", null, true, "Enemy"));
		soldier.AddComponent<Collider> ().radius = 1.5f;
		soldier.AddComponent<Animation> ();
		EnemyControlScript enemy = soldier.AddComponent<EnemyControlScript> ();
		enemy.anim = new EnemyControlScript.Anim { Shooting = new AnimationClip { name = "Shooting" } };
		enemy.prefab_timer = timer;
		foreach (string part in new[] { "DeathEffect", "MuzzleFlash", "Body", "Head", "Legs", "Rifle" })
			Make (part, soldier, part != "DeathEffect" && part != "MuzzleFlash");
		// Child 1 is MuzzleFlash, the second name in the list above, so reordering the list
		// changes which part this picks. The field points inside the soldier, so Engine.Copy
		// points each clone's field at that clone's own MuzzleFlash.
		enemy.MuzzleParticle = soldier.transform.GetChild (1).gameObject;

		GameObject screens = Make ("Canvas");
		GameObject pause = Make ("PauseScreen", screens, false), fail = Make ("FailScreen", screens, false);
		// The screens start hidden under an active Canvas. SuccessScreen's activeInHierarchy,
		// which Program prints, turns true only once the screen is shown.
		GameObject success = Make ("SuccessScreen", screens, false), objective = Make ("ObjectiveScreen", screens, false);

		GameObject cameraPlayer = Make ("CameraPlayer");
		Camera camera = cameraPlayer.AddComponent<Camera> ();
		cameraPlayer.AddComponent<SmoothFollowCS> ();
		cameraPlayer.AddComponent<CameraRotation> ().target = player.transform;
		// Disabled before its first frame: the engine starts and updates only enabled scripts, so
		// its Start waits until it is enabled. Its OnEnable already ran when it was added.
		cameraPlayer.GetComponent<CameraRotation> ().enabled = false;
		MainScript main = cameraPlayer.AddComponent<MainScript> ();
		main.PauseScreen = pause;
		main.ObjFail = fail;
		main.ObjSuccess = success;
		main.Objective = objective;
		main.MainCamera = cameraPlayer;
		main.CraneControls = Make ("CraneControls", screens, false);
		main.ForkControls = Make ("ForkControls", screens, false);
		main.Controls = Make ("Controls", screens, false);
		main.TrainControls = Make ("TrainControls", screens, false);
		main.PauseButtons = Make ("PauseButtons", screens, false);
		main.timeImg = Make ("TimeImage", screens, false);
		main.trainStopAnim = Make ("TrainStopAnim", screens, false);
		main.ForkCamera = Make ("ForkCamera", null, false);
		main.craneCamera = Make ("CraneCamera", null, false);
		main.TimeText = Label ("TimeText");

		GameManagerScript goals = cameraPlayer.AddComponent<GameManagerScript> ();
		goals.FailScreen = fail;
		goals.SuccessScreen = success;
		goals.Enemy_prefab = soldier;
		// All eight level fields share one empty array, and the per-level lists below get ten null
		// slots.
		goals.Level3 = goals.Level4 = goals.Level5 = goals.Level6 = goals.Level7 = goals.Level8 = goals.Level9 = goals.Level10 = new GameObject[0];
		goals.HeliActivate = new GameObject[10];
		goals.Positions = new Transform[10];
		goals.EndPoints = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			// Positions1 to Positions10 can be found by name, and EndPoint1 to EndPoint10 start
			// hidden.
			goals.Positions [i] = Make ("Positions" + (i + 1)).transform;
			goals.EndPoints [i] = Make ("EndPoint" + (i + 1), null, false);
		}
		for (int i = 0; i < 5; i++) {
			// Places five points 72 degrees apart on a circle of radius 60 at height 2. For i = 1
			// the angle is 72°, giving x = 60 sin 72° ≈ 57.06 and z = 60 cos 72° ≈ 18.54. With the
			// player at the origin, the turn Program computes toward point i is i × 72 degrees
			// about y.
			double angle = i * 72 * Math.PI / 180;
			Make ("SpawnPoint", goals.Positions [0].gameObject).transform.position = new Vector3 (60 * (float)Math.Sin (angle), 2, 60 * (float)Math.Cos (angle));
		}
		goals.CountText = Label ("SoldierCount");
		goals.HeliCountText = Label ("HeliCount");
		goals.CarCountText = Label ("CarCount");
		goals.HeliCounter = Make ("HeliCounter", screens, false);
		goals.CarCounter = Make ("CarCounter", screens, false);

		GameObject script = Make ("Script");
		PauseMenuButtons buttons = script.AddComponent<PauseMenuButtons> ();
		buttons.PauseObj = pause;
		buttons.PauseButton = Make ("PauseButton", screens);
		buttons.PlayButton = Make ("PlayButton", screens);
		buttons.MapCamera = Make ("MapCamera", screens);
		GameManager manager = script.AddComponent<GameManager> ();
		manager.ObjectiveSucessFullScreen = success;
		manager.ObjectiveScreen = objective;
		manager.cars = Make ("Cars", null, false);
		manager.AnimCars = Make ("AnimCars", null, false);
		manager.ForkPlayer = Make ("ForkPlayer", null, false);
		manager.ForkBtn = Make ("ForkButton", screens, false);
		manager.cranebtn = Make ("CraneButton", screens, false);
		manager.textObj = Label ("ObjectiveText");
		manager.MainCamera = camera;
		manager.mainscript = main;
		// A separate label named SharedTimeText, so GameObject.Find ("TimeText") in Program gets
		// MainScript's clock and not this one.
		script.AddComponent<TimeManagerScript> ().TimeText = Label ("SharedTimeText");
		script.AddComponent<HealthBarScript> ().HealthBar = Make ("HealthBar", screens);

		GameObject sound = Make ("SoundManager");
		// The AudioSource goes on first, so it is already on the object when SoundManager's
		// OnEnable runs inside AddComponent.
		sound.AddComponent<AudioSource> ();
		SoundManager sounds = sound.AddComponent<SoundManager> ();
		sounds.PlayerGunSound = new AudioClip { name = "PlayerGun" };
		sounds.SoldierDieSound = new AudioClip { name = "SoldierDie" };
		sounds.SoldierFireSound = new AudioClip { name = "SoldierFire" };
		sounds.HeliFireSound = new AudioClip { name = "HeliFire" };
		sounds.TrainBacgroundSound = Make ("TrainBackgroundSound", sound);
		sounds.HeliBackGroundSound = Make ("HeliBackgroundSound", sound, false);
		Make ("StartAppCaller").AddComponent<StartAppShowScript> ();

		// A child of GunCamera, so the gun moves with whatever turns the gun camera.
		GameObject minigun = Make ("Minigun", gunCamera);
		minigunfiringscript gun = minigun.AddComponent<minigunfiringscript> ();
		gun.prefab_timer = timer;
		gun.prefab_GroundImpact = Engine.MakePrefab (Make ("GroundImpact"));
		gun.prefab_MetalImpact = Engine.MakePrefab (Make ("MetalImpact"));
		gun.prefab_BloodImpact = Engine.MakePrefab (Make ("BloodImpact"));
		// The Camera the gun uses is added to GunCamera itself, not to Minigun.
		gun.playerCamera = gunCamera.AddComponent<Camera> ();
		gun.timervalue = 0.1f;
		MiniGunRotation spin = minigun.AddComponent<MiniGunRotation> ();
		spin.Barrels = Make ("Barrels", minigun).transform;
		spin.FxShells = Make ("Shells", minigun).AddComponent<ParticleSystem> ();
		spin.FxMuzzle = Make ("Muzzle", minigun).AddComponent<ParticleSystem> ();
		// Tagged FireButton so that Program can find it with FindWithTag.
		Make ("FireButton", screens, true, "FireButton").AddComponent<FireButtonClick> ().Minigun = minigun;
	}
}
