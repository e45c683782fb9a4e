/*
 * Drives the player controls and the non-combat levels: touch aiming, the follow and orbit
 * cameras, the train, the two-car parking, the pedals and dashboard, the fork lift, the crane and
 * its held buttons. Each test builds the objects it needs with Make, wires their fields by hand,
 * feeds triggers through SendMessage and then checks transforms, shown objects, texts and the
 * UnlockedLevels pref after set spans of time.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;
using static Scenes;

public class ControlTests
{
	static MainScript Hud => Find ("CameraPlayer").GetComponent<MainScript> ();

	/// <summary>
	/// Two touches, the first dragged by (x, y); the aiming scripts read the drag of that first
	/// touch.
	/// </summary>
	static void Touch (float x, float y) => Input.SetTouches (new Touch { deltaPosition = new Vector2 (x, y), phase = TouchPhase.Moved }, new Touch ());

	[Fact]
	public void TouchesTurnAndTiltTheGunWithinSixtyDegreesUnlessPausedOrOver ()
	{
		Fresh ();
		Transform gun = Make ("Gun").transform;
		gun.gameObject.AddComponent<FPSTouchRotation> ();
		gun.gameObject.AddComponent<FPSGunRotation> ();
		Touch (3, 10);
		Frame ();
		// A drag of 3 across turns the gun to yaw 30, and 10 up tilts it by -5, shown as 355.
		Assert.Equal (30f, gun.localEulerAngles.y, 3);
		Assert.Equal (355f, gun.localEulerAngles.x, 3);
		Touch (0, 200);
		Frame ();
		// Pitch stops at 60 degrees either way: 200 up would reach -105 but stays at -60 (300),
		// and 400 down from there stays at +60.
		Assert.Equal (300f, gun.localEulerAngles.x, 3);
		Touch (0, -400);
		Frame ();
		Assert.Equal (60f, gun.localEulerAngles.x, 3);
		Vector3 aim = gun.localEulerAngles;
		// A paused game and an ended game each leave the aim where it was.
		foreach (bool paused in new[] { true, false }) {
			StaticVariables.isGamePause = paused;
			StaticVariables.isGameOver = !paused;
			Touch (5, 50);
			Frame ();
			Assert.Equal (aim, gun.localEulerAngles);
		}
	}

	[Fact]
	public void CamerasFollowThePivotDampedAndOrbitTheirTarget ()
	{
		Fresh ();
		GameObject pivot = Make ("Pivot", null, true, "Pivot");
		pivot.transform.Rotate (0, 90, 0);
		SmoothFollowCS follow = Make ("Camera").AddComponent<SmoothFollowCS> ();
		Frame ();
		// The camera starts at the origin and is damped, so after one frame it has risen only 0.1
		// to 0.2 of its height.
		Assert.InRange (follow.transform.position.y, 0.1f, 0.2f);
		Run (5);
		Vector3 at = follow.transform.position;
		// After 5 s it settles 10 units behind the pivot, which faces +x, and 5 above, with yaw 90
		// to match.
		Assert.Equal ((-10f, 5f, 0f), ((float)System.Math.Round (at.x, 2), (float)System.Math.Round (at.y, 2), (float)System.Math.Round (at.z, 2)));
		Assert.Equal (90f, follow.transform.eulerAngles.y, 1);
		follow.target = Make ("Car").transform;
		// With PivotChange set the camera follows the given target instead, ending 10 units behind
		// the car, which faces +z.
		StaticVariables.PivotChange = true;
		Run (5);
		Assert.Equal (-10f, follow.transform.position.z, 1);
		CameraRotation orbit = Make ("Orbit").AddComponent<CameraRotation> ();
		orbit.target = pivot.transform;
		orbit.transform.position = new Vector3 (10, 0, 0);
		Run (0.9f);
		// The orbit camera goes a quarter turn round the pivot in 0.9 s, from (10, 0, 0) to (0, 0,
		// -10).
		Assert.Equal (0f, orbit.transform.position.x, 3);
		Assert.Equal (-10f, orbit.transform.position.z, 3);
	}

	/// <summary>
	/// Builds level 1's train: an animation driven by AnimControl, a slider at 0.7, a start button
	/// with its sprites, and a child Front whose CollisionManager ends the run; the train is
	/// started before returning.
	/// </summary>
	static AnimControl Train ()
	{
		Level (1);
		GameObject train = Make ("Train");
		train.AddComponent<Animation> ();
		AnimControl control = train.AddComponent<AnimControl> ();
		control.slider = Make ("Slider").AddComponent<Slider> ();
		control.slider.value = 0.7f;
		control.startButton = Make ("StartButton").AddComponent<Button> ();
		control.startButton.gameObject.AddComponent<Image> ();
		control.stopSprite = new Sprite { name = "Stop" };
		control.startSprite = new Sprite { name = "Start" };
		CollisionManager front = Make ("Front", train).AddComponent<CollisionManager> ();
		front.controller_anim = control;
		front.AnimTrain = Make ("AnimTrain", null, false);
		front.mainScript = Hud;
		Frame ();
		control.Start_StopTrain ();
		Frame ();
		return control;
	}

	[Fact]
	public void TrainStartsAndStopsAndCompletesAfterThreeSecondsAtItsDestination ()
	{
		AnimControl control = Train ();
		AnimationState take = control.GetComponent<Animation> () ["Take 001"];
		Image button = control.startButton.GetComponent<Image> ();
		// Started, the button shows the stop sprite and the take runs at speed 0.05.
		Assert.Equal (("Stop", 0.05f), (button.overrideSprite.name, take.speed));
		Frame ();
		Assert.True (Shown ("TrainBackgroundSound") && take.time > 0);
		// Pressing again stops the take and its sound; the next press starts it again.
		control.Start_StopTrain ();
		Assert.Equal (("Start", 0f), (button.overrideSprite.name, take.speed));
		Assert.False (Shown ("TrainBackgroundSound"));
		control.Start_StopTrain ();
		Collider des = Make ("Des", null, true, "Des").AddComponent<Collider> ();
		GameObject front = Find ("Front");
		// Staying in the destination for 175 frames, just under three seconds, is not yet enough
		// to end the run.
		for (int i = 0; i < 175; i++) {
			Frame ();
			front.SendMessage ("OnTriggerStay", des);
		}
		Assert.False (Shown ("AnimTrain"));
		Run (1);
		for (int i = 0; i < 6; i++) {
			Frame ();
			front.SendMessage ("OnTriggerStay", des);
		}
		Assert.True (Shown ("AnimTrain"));
		// Once stopped, the slider is zeroed and the take is frozen at its time.
		Assert.Equal ((0f, 0f), (control.slider.value, take.speed));
		float stopped = take.time;
		Run (1);
		Assert.Equal ((0f, stopped), (take.speed, take.time));
		Run (4.9f);
		// Success comes between 4.9 and 5.1 s after the stop and unlocks level 2.
		Assert.False (Shown ("SuccessScreen"));
		Run (0.2f);
		Assert.True (Shown ("SuccessScreen"));
		Assert.Equal (2, PlayerPrefs.GetInt ("UnlockedLevels"));
	}

	[Fact]
	public void TrainEnteringAFailZoneStopsAndFailsOneSecondLater ()
	{
		AnimControl control = Train ();
		// Entering a collider tagged Fail stops the take at once; the fail screen follows between
		// 0.9 and 1.1 s with time stopped.
		Find ("Front").SendMessage ("OnTriggerEnter", Make ("Gap", null, true, "Fail").AddComponent<Collider> ());
		AnimationState take = control.GetComponent<Animation> () ["Take 001"];
		float stopped = take.time;
		Run (0.9f);
		Assert.Equal ((0f, stopped), (take.speed, take.time));
		Assert.False (Shown ("FailScreen"));
		Run (0.2f);
		Assert.True (Shown ("FailScreen"));
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void ParkingHandsOverToTheSecondCarThenOrbitsAndSucceeds ()
	{
		Level (2);
		ColliderCarsManager parking = Make ("Sensor").AddComponent<ColliderCarsManager> ();
		parking.MainCamera = Find ("CameraPlayer");
		// The second spot and pivot start hidden and its car controller is switched off on the
		// first frame.
		parking.ParkingCars = new[] { Make ("Spot1"), Make ("Spot2", null, false) };
		parking.CarsControllers = new[] { Make ("Car1"), Make ("Car2") };
		RCCCarControllerV2 car1 = parking.CarsControllers [0].AddComponent<RCCCarControllerV2> ();
		RCCCarControllerV2 car2 = parking.CarsControllers [1].AddComponent<RCCCarControllerV2> ();
		parking.Pivots = new[] { Make ("Pivot1"), Make ("Pivot2", null, false) };
		Frame ();
		Assert.False (car2.enabled);
		// Parking the first car hands control to the second and shows the new objective; 3 s later
		// its spot and pivot show and the first pivot hides.
		parking.SendMessage ("OnTriggerEnter", Make ("Park1", null, true, "carPark1").AddComponent<Collider> ());
		Assert.False (Shown ("Spot1") || car1.enabled);
		Assert.True (car2.enabled && Shown ("ObjectiveScreen"));
		Assert.Equal ("Park The Other Car!", Game.Text ("ObjectiveText"));
		Run (3.1f);
		Assert.True (Shown ("Spot2") && Shown ("Pivot2") && !Shown ("Pivot1"));
		// Parking the second car turns off driving and the follow camera and orbits instead; after
		// 4 s the orbit stops, success shows and level 3 unlocks.
		parking.SendMessage ("OnTriggerEnter", Make ("Park2", null, true, "carPark2").AddComponent<Collider> ());
		Assert.False (Shown ("Spot2") || car2.enabled || parking.MainCamera.GetComponent<SmoothFollowCS> ().enabled);
		Assert.True (parking.MainCamera.GetComponent<CameraRotation> ().enabled);
		Run (4.1f);
		Assert.False (parking.MainCamera.GetComponent<CameraRotation> ().enabled);
		Assert.True (Shown ("SuccessScreen"));
		Assert.Equal (3, PlayerPrefs.GetInt ("UnlockedLevels"));
	}

	[Fact]
	public void PedalsRampWithinZeroToOneAndTheDashboardRoundsItsReadings ()
	{
		Fresh ();
		RCCUIController pedal = Make ("Gas").AddComponent<RCCUIController> ();
		pedal.OnPointerDown (null);
		Run (0.2f);
		// The pedal ramps at 3 per second: 0.2 s gives 0.6, and 0.5 s in all would be 1.5 but
		// stops at 1.
		Assert.Equal (0.6f, pedal.input, 3);
		Run (0.3f);
		Assert.Equal (1f, pedal.input);
		pedal.OnPointerUp (null);
		Run (0.1f);
		// Released, it falls at the same rate: 0.1 s takes 1 to 0.7, and 0.5 s more stops at 0.
		Assert.Equal (0.7f, pedal.input, 3);
		Run (0.5f);
		Assert.Equal (0f, pedal.input);
		GameObject dashboard = Make ("Dashboard");
		RCCDashboardInputs inputs = dashboard.AddComponent<RCCDashboardInputs> ();
		RCCUIDashboardDisplay display = dashboard.AddComponent<RCCUIDashboardDisplay> ();
		display.RPMLabel = Make ("RPM").AddComponent<Text> ();
		display.KMHLabel = Make ("KMH").AddComponent<Text> ();
		display.GearLabel = Make ("Gear").AddComponent<Text> ();
		inputs.RPM = 1234.6f;
		inputs.KMH = 88.4f;
		Frame ();
		// Readings are rounded to whole numbers: 1234.6 rpm shows 1235 and 88.4 km/h shows 88.
		Assert.Equal (("1235", "88", "1"), (display.RPMLabel.text, display.KMHLabel.text, display.GearLabel.text));
		inputs.Gear = -1;
		Frame ();
		// Gear -1 shows as R.
		Assert.Equal ("R", display.GearLabel.text);
	}

	[Fact]
	public void ForkLiftDeliversTwoBoxesOrFailsOnTheGround ()
	{
		Level (7);
		Fork_ColliderManager fork = Make ("Fork").AddComponent<Fork_ColliderManager> ();
		fork.boxpos = new[] { Make ("Box1"), Make ("Box2", null, false) };
		fork.Arrows = new[] { Make ("Arrow1"), Make ("Arrow2") };
		fork.mainscript = Hud;
		Collider box1 = Make ("Load1", null, true, "Box1").AddComponent<Collider> ();
		// Loading the first box hides its arrow; 3 s later the second box shows with the next
		// objective.
		fork.SendMessage ("OnTriggerEnter", box1);
		Assert.False (Shown ("Arrow1"));
		Run (3.1f);
		Assert.True (Shown ("Box2") && Shown ("ObjectiveScreen"));
		Assert.Equal ("Load Another Box", Game.Text ("ObjectiveText"));
		GameManager.Instance.OkClickListener ();
		// After OK, entering the first box again brings no objective back.
		fork.SendMessage ("OnTriggerEnter", box1);
		Run (3.1f);
		Assert.False (Shown ("ObjectiveScreen"));
		fork.SendMessage ("OnTriggerEnter", Make ("Load2", null, true, "Box2").AddComponent<Collider> ());
		Assert.False (Shown ("Arrow2"));
		// The second box gives success between 4.9 and 5.1 s and unlocks level 8.
		Run (4.9f);
		Assert.False (Shown ("SuccessScreen"));
		Run (0.2f);
		Assert.True (Shown ("SuccessScreen"));
		Assert.Equal (8, PlayerPrefs.GetInt ("UnlockedLevels"));
		Level (7);
		fork = Make ("Fork").AddComponent<Fork_ColliderManager> ();
		fork.mainscript = Hud;
		// On a fresh level 7, the fork touching a collider tagged Ground fails within 0.6 s.
		fork.SendMessage ("OnCollisionEnter", new Collision { gameObject = Make ("Floor", null, true, "Ground") });
		Run (0.6f);
		Assert.True (Shown ("FailScreen"));
	}

	[Fact]
	public void CraneHooksTheContainerOnceAndDropsItAtTheDestination ()
	{
		Level (8);
		GameObject hook = Make ("Hook");
		Crane_CollideManager crane = Make ("HookSensor").AddComponent<Crane_CollideManager> ();
		crane.CraneHook = hook;
		GameObject container = Make ("Container", null, true, "C1");
		container.transform.position = new Vector3 (4, 0, 0);
		Collider con1 = Make ("Con1", null, true, "Con1").AddComponent<Collider> ();
		// The Con1 trigger hangs the container tagged C1 on the hook, keeping its world position,
		// so raising the hook to y 5 lifts it to (4, 5, 0).
		crane.SendMessage ("OnTriggerEnter", con1);
		hook.transform.position = new Vector3 (0, 5, 0);
		Assert.Equal (new Vector3 (4, 5, 0), container.transform.position);
		container.transform.SetParent (null);
		// Taken off by hand, the container is not hooked again by a second trigger: the hook goes
		// back to the origin without it.
		crane.SendMessage ("OnTriggerEnter", con1);
		hook.transform.position = Vector3.zero;
		Assert.Equal (new Vector3 (4, 5, 0), container.transform.position);
		container.transform.SetParent (hook.transform);
		ContainerCollide drop = container.AddComponent<ContainerCollide> ();
		// Reaching the CDes yard releases the container, which stays at y 5 as the hook rises to
		// 9; success and level 9 follow 3 s later.
		drop.SendMessage ("OnTriggerEnter", Make ("Yard", null, true, "CDes").AddComponent<Collider> ());
		hook.transform.position = new Vector3 (0, 9, 0);
		Assert.Equal (5f, container.transform.position.y);
		Run (3.1f);
		Assert.True (Shown ("SuccessScreen"));
		Assert.Equal (9, PlayerPrefs.GetInt ("UnlockedLevels"));
		// A second drop at the yard unlocks nothing more.
		container.AddComponent<ContainerCollide> ().SendMessage ("OnTriggerEnter", Find ("Yard").GetComponent<Collider> ());
		Run (3.1f);
		Assert.Equal (9, PlayerPrefs.GetInt ("UnlockedLevels"));
	}

	[Fact]
	public void HeldButtonsMoveTheCraneAndForkWithinTheirBoundsAndThePanelsSwap ()
	{
		Level (8);
		Transform arm = Make ("Arm").transform, box = Make ("Box").transform;
		Transform cabin = Make ("Cabin").transform, lift = Make ("Lift").transform, rest = Make ("Rest").transform;
		box.localPosition = new Vector3 (-2, 0, 0);
		box.Rotate (0, -90, 0);
		lift.localPosition = new Vector3 (0, 19, 0);
		// Each of five buttons is pressed and held for 8 s; only the Down button turns the rest
		// object, the others share one arm.
		foreach (string tag in new[] { "Up", "HeightUp", "Right", "ForkDown", "Down" }) {
			TeleScopeRotation button = Make (tag, null, true, tag).AddComponent<TeleScopeRotation> ();
			(button.rotateObject, button.Box, button.MainObwerVagan, button.ForkLift) = (tag == "Down" ? rest : arm, box, cabin, lift);
			button.OnPointerDown (null);
		}
		Run (8);
		// After 8 s the parts sit at their limits: the arm pitched to about 310 (-50), the rest
		// still at 0, the box at about -3.51, the cabin at yaw about 67.1 and the lift lowered
		// from 19 to about 18.1.
		Assert.InRange (arm.localEulerAngles.x, 309.8f, 310.1f);
		Assert.Equal (0f, rest.localEulerAngles.x);
		Assert.InRange (box.localPosition.x, -3.52f, -3.5f);
		Assert.InRange (cabin.localEulerAngles.y, 67f, 67.2f);
		Assert.InRange (lift.localPosition.y, 18.09f, 18.11f);
		GameManager.Instance.mainscript.Controls.SetActive (true);
		// Each press swaps the usual controls and the crane panel and flips ControlsChanged.
		GameManager.Instance.CraneControlsBtn ();
		Assert.True (Shown ("CraneControls") && StaticVariables.ControlsChanged);
		Assert.False (Shown ("Controls"));
		GameManager.Instance.CraneControlsBtn ();
		Assert.True (Shown ("Controls"));
		Assert.False (Shown ("CraneControls") || StaticVariables.ControlsChanged);
	}
}
