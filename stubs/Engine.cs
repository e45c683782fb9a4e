// Stand-in for the Unity player around the scripts: Engine (the host's part: frames, scene, level
// loads, prefabs), Time, Input, Screen, PlayerPrefs (in memory), Application, Debug and
// WaitForSeconds. No rendering, no sound output, no physics simulation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Pending
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public string method;
			public float repeat = -1f;
			public double due;
			public int frame;
		}

		// Called after a level load has cleared the scene, to build the level named.
		public static Action<string> LoadScene;

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<Pending> pending = new List<Pending> ();
		static readonly List<KeyValuePair<GameObject, double>> doomed = new List<KeyValuePair<GameObject, double>> ();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo> ();
		internal static readonly List<string> levels = new List<string> ();
		internal static string levelToLoad;
		internal static double now, sinceLoad;
		static int frame;
		internal static System.Random random = new System.Random (0);

		public static void Reset ()
		{
			objects.ToList ().ForEach (Kill);
			pending.Clear ();
			doomed.Clear ();
			levels.Clear ();
			levelToLoad = null;
			now = sinceLoad = 0;
			frame = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
			Input.SetTouches ();
			Input.buttons.Clear ();
			PlayerPrefs.prefs.Clear ();
			Application.loadedLevel = -1;
			Application.loadedLevelName = "";
			random = new System.Random (0);
		}

		public static void Frame (float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			sinceLoad += Time.deltaTime;
			foreach (Animation a in objects.ToList ().SelectMany (g => g.components).OfType<Animation> ())
				a.Advance ();
			for (var starting = Running (false); starting.Count > 0; starting = Running (false))
				foreach (MonoBehaviour b in starting)
					if (Runs (b) && !b.started) {
						b.started = true;
						// Start runs here, but this stub calls no Awake anywhere, unlike Unity,
						// which calls Awake on each script before its OnEnable and Start.
						Call (b, "Start");
					}
			foreach (MonoBehaviour b in Running (true))
				if (Runs (b))
					Call (b, "Update");
			foreach (Pending p in pending.ToList ())
				Resume (p);
			foreach (MonoBehaviour b in Running (true))
				if (Runs (b))
					Call (b, "LateUpdate");
			foreach (var d in doomed.ToList ())
				if (d.Value <= now) {
					doomed.Remove (d);
					Kill (d.Key);
				}
			if (levelToLoad != null)
				Load ();
		}

		static void Load ()
		{
			string name = levelToLoad;
			levelToLoad = null;
			objects.ToList ().ForEach (Kill);
			pending.Clear ();
			doomed.Clear ();
			sinceLoad = 0;
			if (!levels.Contains (name))
				levels.Add (name);
			// The index is the order in which levels were first loaded in this run, unlike Unity,
			// where it is the scene's place in the build settings.
			Application.loadedLevel = levels.IndexOf (name);
			Application.loadedLevelName = name;
			LoadScene?.Invoke (name);
		}

		// Takes the object and its children out of the scene: not found, not run, only copied.
		public static GameObject MakePrefab (GameObject gameObject)
		{
			gameObject.inScene = false;
			objects.Remove (gameObject);
			foreach (Transform child in gameObject.transform.children)
				MakePrefab (child.gameObject);
			return gameObject;
		}

		static List<MonoBehaviour> Running (bool started)
		{
			return objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components).OfType<MonoBehaviour> ()
				.Where (b => b.enabled && b.started == started).ToList ();
		}

		static bool Runs (MonoBehaviour b) => b && b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy;

		// Calls the method of that name, whatever its visibility; false when there is none.
		internal static bool Call (MonoBehaviour b, string name, params object[] args)
		{
			var key = (b.GetType (), name, args.Length);
			if (!methods.TryGetValue (key, out MethodInfo m))
				methods [key] = m = b.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault (x => x.Name == name && x.GetParameters ().Length == args.Length);
			m?.Invoke (b, BindingFlags.DoNotWrapExceptions, null, args, null);
			return m != null;
		}

		internal static void Enable (MonoBehaviour b)
		{
			if (Runs (b))
				Call (b, "OnEnable");
		}

		internal static void Wake (GameObject g)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ().ToList ())
				Enable (b);
			foreach (Transform child in g.transform.children.ToList ())
				if (child.gameObject.activeSelf)
					Wake (child.gameObject);
		}

		internal static void Schedule (MonoBehaviour owner, string method, float time, float repeat)
		{
			pending.Add (new Pending { owner = owner, method = method, repeat = repeat, due = now + time, frame = frame });
		}

		// Runs a coroutine up to its next yield: null waits a frame, WaitForSeconds scaled time.
		internal static void Step (Pending p)
		{
			if (!p.routine.MoveNext ())
				return;
			p.due = now + (p.routine.Current is WaitForSeconds w ? w.seconds : 0);
			p.frame = frame;
			pending.Add (p);
		}

		static void Resume (Pending p)
		{
			if (!p.owner || p.routine != null && !p.owner.gameObject.activeInHierarchy) {
				pending.Remove (p);
				return;
			}
			if (p.frame >= frame || p.due > now)
				return;
			if (p.routine != null || p.repeat < 0)
				pending.Remove (p);
			if (p.routine != null)
				Step (p);
			else {
				p.due += p.repeat;
				Call (p.owner, p.method);
			}
		}

		/// <summary>
		/// Casts to GameObject, so destroying a component throws here, while Unity removes just
		/// that component.
		/// </summary>
		internal static void Doom (Object obj, float t) => doomed.Add (new KeyValuePair<GameObject, double> ((GameObject)obj, now + t));

		static void Kill (GameObject g)
		{
			foreach (Transform child in g.transform.children.ToList ())
				Kill (child.gameObject);
			g.transform.parent?.children.Remove (g.transform);
			objects.Remove (g);
			// Marks the object and its components destroyed without calling OnDisable or OnDestroy
			// on its scripts, which Unity would call.
			g.destroyed = true;
			g.components.ForEach (c => c.destroyed = true);
		}

		// Instantiate: a copy of the whole object in the scene, references to the original's own
		// objects and components pointed at their copies.
		internal static GameObject Copy (GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object> ();
			GameObject copy = Duplicate (original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (var pair in map.Where (p => p.Key is Component)) {
				if (pair.Key is Behaviour b)
					((Behaviour)pair.Value).isEnabled = b.isEnabled;
				// Copies only public fields that are not readonly. Unity also copies private
				// fields marked SerializeField, which here keep the values of a fresh instance.
				foreach (FieldInfo f in pair.Key.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance).Where (f => !f.IsInitOnly))
					f.SetValue (pair.Value, Remap (f.GetValue (pair.Key), map));
			}
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			Enter (copy);
			if (copy.activeSelf)
				Wake (copy);
			return copy;
		}

		static GameObject Duplicate (GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject (original.name, false) { tag = original.tag };
			copy.SetActive (original.activeSelf);
			map [original] = copy;
			foreach (Component c in original.components) {
				Component cc = c is Transform ? copy.transform : (Component)Activator.CreateInstance (c.GetType ());
				cc.gameObject = copy;
				if (cc != copy.transform)
					copy.components.Add (cc);
				map [c] = cc;
			}
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.parent = parent;
			parent?.children.Add (copy.transform);
			foreach (Transform child in original.transform.children)
				Duplicate (child.gameObject, copy.transform, map);
			return copy;
		}

		static object Remap (object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue (o, out Object mapped))
				return mapped;
			if (value is Object[] array) {
				var copy = (Object[])array.Clone ();
				for (int i = 0; i < copy.Length; i++)
					copy [i] = (Object)Remap (copy [i], map);
				return copy;
			}
			return value;
		}

		static void Enter (GameObject g)
		{
			g.inScene = true;
			objects.Add (g);
			foreach (Transform child in g.transform.children)
				Enter (child.gameObject);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		public static float time => (float)Engine.now;
		public static float timeSinceLevelLoad => (float)Engine.sinceLoad;
	}

	public enum TouchPhase { Began, Moved }

	public struct Touch
	{
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		static Touch[] touches = new Touch[0];
		internal static readonly HashSet<string> buttons = new HashSet<string> ();

		public static int touchCount => touches.Length;

		public static Touch GetTouch (int index) => touches [index];

		public static bool GetButton (string buttonName) => buttons.Contains (buttonName);

		// Set by the host: the touches of this frame on, and a virtual button held or released.
		public static void SetTouches (params Touch[] current) => touches = current;

		public static void SetButton (string buttonName, bool down)
		{
			if (down)
				buttons.Add (buttonName);
			else
				buttons.Remove (buttonName);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 and writable, unlike Unity, where these report the real screen.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> prefs = new Dictionary<string, int> ();

		public static int GetInt (string key) => prefs.TryGetValue (key, out int value) ? value : 0;

		public static void SetInt (string key, int value) => prefs [key] = value;

		public static bool HasKey (string key) => prefs.ContainsKey (key);
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; } = "";
		// The last URL that OpenURL was given.
		public static string openedURL;

		// The level is loaded at the end of the frame, as in Unity.
		public static void LoadLevel (string name) => Engine.levelToLoad = name;

		public static void LoadLevel (int index) => LoadLevel (Engine.levels [index]);

		public static void OpenURL (string url)
		{
			Debug.Log ("OpenURL: " + url);
			openedURL = url;
		}
	}

	public static class Debug
	{
		static string last;

		// Writes to standard output; a line that repeats the one before is collapsed, as the
		// editor's console can.
		public static void Log (object message)
		{
			string line = message + "";
			if (line != last)
				Console.WriteLine (line);
			last = line;
		}

		/// <summary>
		/// Empty: nothing is drawn, while Unity draws the ray in the Scene view.
		/// </summary>
		public static void DrawRay (Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName)
		{
		}
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent (Type requiredComponent)
		{
		}
	}
}
