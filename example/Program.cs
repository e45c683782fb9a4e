// The start: plays the Unity player's part from the splash screen to a won level 1 and its Next,
// as a user would, at 60 frames a second. Every result printed comes from src/ through the stand-in.
using UnityEngine;
using UnityEngine.UI;

Engine.LoadScene = Scenes.Build;
Application.LoadLevel ("Splash");
Scenes.Run (1.5f);
Object.FindObjectOfType<MainMenuScript> ().PlayGame ();
Scenes.Run (1.5f);
Object.FindObjectOfType<LevelSelectionScript> ().Level1 ();
Scenes.Run (1.5f);
System.Console.WriteLine ("Objective: " + GameManager.Instance.textObj.text);
GameManager.Instance.OkClickListener ();

Transform gunCamera = GameObject.Find ("GunCamera").transform, positions = GameObject.Find ("Positions1").transform;
FireButtonClick fireButton = GameObject.FindWithTag ("FireButton").GetComponent<FireButtonClick> ();
for (int i = 0; i < positions.childCount; i++) {
	// A drag turns the gun camera to the next soldier.
	Vector3 to = positions.GetChild (i).position - gunCamera.position;
	float turn = (float)(System.Math.Atan2 (to.x, to.z) * 180 / System.Math.PI) - gunCamera.eulerAngles.y;
	turn = ((turn % 360) + 540) % 360 - 180;
	Input.SetTouches (new Touch { deltaPosition = new Vector2 (turn / gunCamera.GetComponent<FPSTouchRotation> ().sensitivityX, 0), phase = TouchPhase.Moved });
	Scenes.Run (1 / 60f);
	Input.SetTouches ();
	int deaths = StaticVariables.SoldierDeathCount;
	fireButton.OnPointerDown (null);
	for (int frame = 0; frame < 600 && !StaticVariables.isSoldierDead; frame++)
		Scenes.Run (1 / 60f);
	fireButton.OnPointerUp (null);
	for (int frame = 0; frame < 600 && StaticVariables.SoldierDeathCount == deaths; frame++)
		Scenes.Run (1 / 60f);
	Scenes.Run (1 / 60f);
	System.Console.WriteLine ("Soldier down: " + GameObject.Find ("SoldierCount").GetComponent<Text> ().text
		+ ", clock " + GameObject.Find ("TimeText").GetComponent<Text> ().text + ", health " + StaticVariables.PlayerHealth);
}
Scenes.Run (0.5f);
System.Console.WriteLine ("Success screen up: " + GameObject.Find ("SuccessScreen").activeInHierarchy);
System.Console.WriteLine ("UnlockedLevels: " + PlayerPrefs.GetInt (StaticVariables.LevelsPrefs));

// Next on the success screen opens the level carousel at the stored level.
Object.FindObjectOfType<PauseMenuButtons> ().NextPressed ();
Scenes.Run (2 / 60f);
LevelSelection carousel = Object.FindObjectOfType<LevelSelection> ();
System.Console.WriteLine ("Carousel shows: " + carousel.LevelNo.text + ", sprite " + carousel.sp.overrideSprite.name);
