// Stand-in for Unity's cameras, rays and physics types (Camera, Ray, RaycastHit, Physics, Collider,
// Collision, CharacterController, NavMeshAgent, Rigidbody). No physics simulation: each collider is
// a sphere of radius round its transform's position, met only by Physics.Raycast.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		// A ray from the camera through viewport point v (0..1 each way), 60 degree vertical view.
		public Ray ViewportPointToRay (Vector3 v)
		{
			float h = (float)Math.Tan (30 * Mathf.Deg2Rad), aspect = (float)Screen.width / Screen.height;
			Vector3 d = new Vector3 ((v.x - 0.5f) * 2 * h * aspect, (v.y - 0.5f) * 2 * h, 1);
			return new Ray { origin = transform.position, direction = (transform.rotation * d).normalized };
		}

		public Ray ScreenPointToRay (Vector3 p) => ViewportPointToRay (new Vector3 (p.x / Screen.width, p.y / Screen.height));
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics
	{
		// The nearest active, enabled collider that the ray meets.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default;
			float best = float.MaxValue;
			foreach (Collider c in Engine.objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components).OfType<Collider> ()) {
				Vector3 m = ray.origin - c.transform.position;
				float b = Vector3.Dot (m, ray.direction), disc = b * b - Vector3.Dot (m, m) + c.radius * c.radius;
				if (!c.enabled || disc < 0)
					continue;
				float t = -b - (float)Math.Sqrt (disc);
				if (t < 0)
					t = -b + (float)Math.Sqrt (disc);
				if (t < 0 || t >= best)
					continue;
				best = t;
				hitInfo = new RaycastHit { collider = c, point = ray.origin + ray.direction * t };
			}
			return hitInfo.collider;
		}
	}

	public class Collider : Behaviour
	{
		// The stand-in's shape: a sphere of this radius round the transform's position.
		public float radius = 0.5f;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class CharacterController : Collider
	{
		public void Move (Vector3 motion) => transform.position += motion;
	}

	public class NavMeshAgent : Behaviour
	{
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}
}
