using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share the engine's and the game's static state, so they run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

static class Game
{
	static readonly FieldInfo[] shared = typeof (StaticVariables).GetFields ();
	static readonly object[] firstValues = Array.ConvertAll (shared, f => f.GetValue (null));

	// A fresh start of the app: an empty engine and StaticVariables at their first values.
	public static void Fresh ()
	{
		Engine.Reset ();
		for (int i = 0; i < shared.Length; i++)
			shared [i].SetValue (null, firstValues [i]);
		Engine.LoadScene = Scenes.Build;
	}

	// Loads a scene as the game does: built at the end of this frame, started on the next.
	public static void Load (string scene)
	{
		Application.LoadLevel (scene);
		Frame ();
	}

	public static void Frame () => Engine.Frame (1 / 60f);

	// Starts a gameplay level and confirms its objective, as the player does.
	public static void Level (int levelId)
	{
		Fresh ();
		PlayerPrefs.SetInt ("UnlockedLevels", levelId);
		StaticVariables.levelId = levelId;
		Load ("GamePlaygunshipbattletrain");
		Scenes.Run (1);
		GameManager.Instance.OkClickListener ();
	}

	public static GameObject Find (string name) => GameObject.Find (name);

	public static string Text (string name) => Find (name).GetComponent<Text> ().text;

	public static bool Shown (string name) => Find (name) != null;
}
