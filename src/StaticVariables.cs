/*
 * Static fields shared across scenes for level, pause, checkpoint, timer and counter state. Values
 * persist between scene loads because nothing here is tied to a scene.
 */
using UnityEngine;

public class StaticVariables {

	//sound

	public static bool soundsEnabled=true;

    public static int DogId = 1;
	public static int MaxLevels = 10;
    public static int CarId = 1;

    public static bool isHorseMoving;
	public static bool ReamaingDistance;

    /// <summary>
    /// ControlsChanged, when true, keeps MainScript from turning on the level 5, 7, 8 and 10
    /// control panels, and ResumePressed clears it.
    /// </summary>
    public static bool isTouch,isTouchScreen,game_Pause,ControlsChanged;
    public static bool ArrowToggle;

   public static bool isHorseAnimatingJumporRearUp;

   //Camera Boolean condition
   public static bool PivotChange;

	public static int ColliderCounter;


	public static float Max_PlayerHealth = 100.0f;

	//Checkpoint Updation
	public static bool CheckPointNow;

	public static int AlterAd = 0;

	public static int CarrotCount = 0;

	/// <summary>
	/// Selects which control panels MainScript shows.
	/// </summary>
	public static int levelId = 1;

	public static int LookAtIndex = 0;

	public static int Mode;

	public static float PlayerHealth;

	/// <summary>
	/// Counted down every frame by TimeManagerScript.
	/// </summary>
	public static float targetTime;

	public static bool isGameOver;
	public static bool isGamePause;
	public static bool isLevelComplete;

	public static int TotalSoldier;
	public static int SoldierDeathCount;

    public static int TotalCars;
    public static int CarDestroyCount;

    public static int TotalHeli;
    public static int HeliDestroyCount;

    public static bool EndPoint;
   public static bool isSoldierDead;

    public static string LevelsPrefs = "UnlockedLevels";

	/// <summary>
	/// Clears only the fields listed below, so counters like TotalSoldier, the health values and
	/// levelId keep their values.
	/// </summary>
	public static void reset()
	{
		AlterAd = 0;
		CheckPointNow = false;
		ArrowToggle = false;
		isHorseMoving = false;
		isHorseAnimatingJumporRearUp = false;
		ControlsChanged = false;
		PivotChange = false;
        CarrotCount = 0;
        LookAtIndex = 0;
	}
  }
