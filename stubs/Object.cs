// Stand-in for Unity's engine objects (Object, Component, Behaviour, MonoBehaviour, GameObject):
// only the members that src/ calls, written from those callers. No renderer, no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed or missing object tests false and compares equal to null, as in Unity.
		public static implicit operator bool (Object o) => !ReferenceEquals (o, null) && !o.destroyed;

		public static bool operator == (Object a, Object b)
		{
			bool liveA = a, liveB = b;
			return liveA && liveB ? ReferenceEquals (a, b) : liveA == liveB;
		}

		public static bool operator != (Object a, Object b) => !(a == b);

		public override bool Equals (object other) => ReferenceEquals (this, other);

		public override int GetHashCode () => base.GetHashCode ();

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// Casts to GameObject, so passing a component throws, whereas Unity clones the
			// component's object and returns the cloned component.
			return Engine.Copy ((GameObject)original, position, rotation);
		}

		public static void Destroy (Object obj, float t = 0f) => Engine.Doom (obj, t);

		public static T FindObjectOfType<T> () where T : Object
		{
			return Engine.objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components).OfType<T> ().FirstOrDefault ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		public T GetComponentInChildren<T> () => gameObject.GetComponentInChildren<T> ();

		public T GetComponentInParent<T> () => gameObject.GetComponentInParent<T> ();

		public void SendMessage (string methodName) => gameObject.SendMessage (methodName);

		public void SendMessage (string methodName, object value) => gameObject.SendMessage (methodName, value);
	}

	public class Behaviour : Component
	{
		internal bool isEnabled = true;

		public bool enabled {
			get => isEnabled;
			set {
				if (isEnabled == value)
					return;
				isEnabled = value;
				// Enabling calls OnEnable, but disabling calls no OnDisable, which Unity would
				// call.
				if (value && this is MonoBehaviour b)
					Engine.Enable (b);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine (IEnumerator routine) => Engine.Step (new Engine.Pending { owner = this, routine = routine });

		public void Invoke (string methodName, float time) => Engine.Schedule (this, methodName, time, -1f);

		public void InvokeRepeating (string methodName, float time, float repeatRate) => Engine.Schedule (this, methodName, time, repeatRate);

		public static void print (object message) => Debug.Log (message);
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool inScene;
		bool active = true;
		public string tag = "Untagged";

		public Transform transform { get; }

		public GameObject (string name) : this (name, true)
		{
		}

		internal GameObject (string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			transform = AddComponent<Transform> ();
			if (inScene)
				Engine.objects.Add (this);
		}

		public bool activeSelf => active;

		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			if (component is MonoBehaviour b)
				Engine.Enable (b);
			return component;
		}

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy)
				Engine.Wake (this);
		}

		public static GameObject Find (string name) => Engine.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);

		/// <summary>
		/// Any tag string is accepted here and an unknown one just finds nothing, unlike Unity,
		/// which throws for a tag that is not defined.
		/// </summary>
		public static GameObject FindWithTag (string tag) => Engine.objects.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);

		public static GameObject FindGameObjectWithTag (string tag) => FindWithTag (tag);

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public T GetComponentInChildren<T> ()
		{
			T found = GetComponent<T> ();
			// Searches inactive children too, unlike Unity's default, which skips them.
			foreach (Transform child in transform.children)
				if (found == null)
					found = child.gameObject.GetComponentInChildren<T> ();
			return found;
		}

		public T GetComponentInParent<T> ()
		{
			T found = GetComponent<T> ();
			return found != null || transform.parent == null ? found : transform.parent.gameObject.GetComponentInParent<T> ();
		}

		public void SendMessage (string methodName) => Deliver (methodName, new object[0]);

		public void SendMessage (string methodName, object value) => Deliver (methodName, new[] { value });

		void Deliver (string methodName, object[] args)
		{
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToArray ())
				received |= Engine.Call (b, methodName, args);
			if (!received)
				Console.WriteLine ("Error: SendMessage " + methodName + " has no receiver!");
		}
	}
}
