// Stand-in for Unity's Transform: a hierarchy of local position, rotation and scale, left-handed
// as in Unity (+z forward, +y up, +x right). Only the members that src/ calls.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity, SetParent here keeps only the world position and rotation: localScale is left
	/// unchanged, while Unity's SetParent also adjusts localScale to keep the world scale.
	/// </summary>
	public enum Space { World, Self }

	public class Transform : Component
	{
		internal Transform parent;
		internal readonly List<Transform> children = new List<Transform> ();
		internal Quaternion localRotation = Quaternion.identity;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Vector3 position {
			get => parent == null ? localPosition : parent.TransformPoint (localPosition);
			set => localPosition = parent == null ? value : parent.InverseTransformPoint (value);
		}

		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler (value.x, value.y, value.z); }

		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler (value.x, value.y, value.z); }

		public Vector3 forward => rotation * Vector3.forward;

		public int childCount => children.Count;

		public Transform GetChild (int index) => children [index];

		Vector3 TransformPoint (Vector3 p)
		{
			Vector3 q = localRotation * new Vector3 (p.x * localScale.x, p.y * localScale.y, p.z * localScale.z) + localPosition;
			return parent == null ? q : parent.TransformPoint (q);
		}

		Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 q = Quaternion.Inverse (localRotation) * ((parent == null ? p : parent.InverseTransformPoint (p)) - localPosition);
			return new Vector3 (q.x / localScale.x, q.y / localScale.y, q.z / localScale.z);
		}

		// Keeps the world position and rotation, as Unity's SetParent does by default.
		public void SetParent (Transform p)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			parent?.children.Remove (this);
			parent = p;
			p?.children.Add (this);
			position = pos;
			rotation = rot;
		}

		public void LookAt (Transform target) => LookAt (target.position);

		public void LookAt (Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.magnitude > 0)
				rotation = Quaternion.Euler (-Mathf.Asin (d.y / d.magnitude) * Mathf.Rad2Deg, Mathf.Atan2 (d.x, d.z) * Mathf.Rad2Deg, 0);
		}

		public void Rotate (float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler (xAngle, yAngle, zAngle);

		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis (angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void Translate (Vector3 translation) => Translate (translation, Space.Self);

		public void Translate (Vector3 translation, Space relativeTo) => position += relativeTo == Space.Self ? TransformDirection (translation) : translation;

		public Vector3 TransformDirection (Vector3 direction) => rotation * direction;
	}
}
