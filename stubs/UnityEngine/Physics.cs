// Stand-in for the Unity engine: colliders, rays against their bounds, rigidbodies, joints, the character controller and the nav mesh agent.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody body = t.GetComponent<Rigidbody>();
					if (body != null) return body;
				}
				return null;
			}
		}

		/// <summary>Half the size of the collider's axis-aligned bounds in its own axes.</summary>
		internal virtual Vector3 Extents { get { return Vector3.zero; } }

		internal void Bounds(out Vector3 min, out Vector3 max)
		{
			Quaternion q = transform.rotation;
			Vector3 e = Extents, rx = q * new Vector3(e.x, 0, 0), ry = q * new Vector3(0, e.y, 0), rz = q * new Vector3(0, 0, e.z);
			var half = new Vector3(Math.Abs(rx.x) + Math.Abs(ry.x) + Math.Abs(rz.x), Math.Abs(rx.y) + Math.Abs(ry.y) + Math.Abs(rz.y), Math.Abs(rx.z) + Math.Abs(ry.z) + Math.Abs(rz.z));
			Vector3 c = transform.TransformPoint(center);
			min = c - half;
			max = c + half;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 Extents { get { return size / 2; } }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override Vector3 Extents { get { return new Vector3(radius, radius, radius); } }
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f, height = 2;
		internal override Vector3 Extents { get { return new Vector3(radius, height / 2, radius); } }
	}

	public class ControllerColliderHit
	{
		public Collider collider;
		public CharacterController controller;
		public Vector3 moveDirection;
		public Vector3 point;
	}

	public class CharacterController : Collider
	{
		public float radius = 0.5f, height = 2;
		internal override Vector3 Extents { get { return new Vector3(radius, height / 2, radius); } }

		/// <summary>Moves by the motion and tells this object of every solid collider it then overlaps.</summary>
		public void Move(Vector3 motion)
		{
			// The controller moves the full motion even into other colliders, unlike Unity, which
			// stops it at obstacles. The hit point given is the other object's position, not the
			// contact point.
			transform.position += motion;
			if (motion == Vector3.zero) return;
			Bounds(out Vector3 min, out Vector3 max);
			foreach (Collider other in Physics.Colliders())
			{
				if (other.isTrigger || other.gameObject == gameObject) continue;
				other.Bounds(out Vector3 omin, out Vector3 omax);
				if (min.x <= omax.x && max.x >= omin.x && min.y <= omax.y && max.y >= omin.y && min.z <= omax.z && max.z >= omin.z)
					Engine.Send(gameObject, "OnControllerColliderHit", new ControllerColliderHit { collider = other, controller = this, moveDirection = motion.normalized, point = other.transform.position });
			}
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic, useGravity = true;
		public float mass = 1;
		public Vector3 velocity;

		// Forces act for one physics step of 0.02 s.
		public void AddForce(Vector3 force) { velocity += force / mass * 0.02f; }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		public void AddExplosionForce(float force, Vector3 position, float radius, float upwardsModifier)
		{
			Vector3 from = position - Vector3.up * upwardsModifier;
			Vector3 away = transform.position - from;
			float falloff = radius > 0 ? Mathf.Clamp01(1 - away.magnitude / radius) : 1;
			AddForce(away.normalized * force * falloff);
		}
	}

	public struct JointLimits
	{
		public float min, max;
	}

	public class HingeJoint : Component
	{
		public JointLimits limits;
	}

	public static class Physics
	{
		internal static IEnumerable<Collider> Colliders()
		{
			return Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>().Where(c => c.enabled).ToList();
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo, Mathf.Infinity); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(origin, direction, out hitInfo, Mathf.Infinity); }

		/// <summary>The nearest collider whose bounds the ray enters within the distance; one holding the origin is not hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = maxDistance;
			foreach (Collider c in Colliders())
			{
				// The ray is tested against the collider's world axis-aligned bounds, not its
				// shape, so a sphere or a rotated box is hit where Unity's ray would miss it.
				c.Bounds(out Vector3 min, out Vector3 max);
				float near = 0, far = float.MaxValue;
				bool inside = true;
				for (int axis = 0; axis < 3 && near <= far; axis++)
				{
					float o = axis == 0 ? origin.x : axis == 1 ? origin.y : origin.z;
					float v = axis == 0 ? d.x : axis == 1 ? d.y : d.z;
					float lo = axis == 0 ? min.x : axis == 1 ? min.y : min.z;
					float hi = axis == 0 ? max.x : axis == 1 ? max.y : max.z;
					if (o < lo || o > hi) inside = false;
					if (Math.Abs(v) < 1e-8f) { if (o < lo || o > hi) far = -1; continue; }
					float t1 = (lo - o) / v, t2 = (hi - o) / v;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (inside || near > far || near > best) continue;
				best = near;
				hitInfo = new RaycastHit { collider = c, distance = near, point = origin + d * near };
			}
			return hitInfo.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Colliders().Where(c =>
			{
				// As in Raycast, overlap is tested against the bounds box rather than the
				// collider's shape.
				c.Bounds(out Vector3 min, out Vector3 max);
				var closest = new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y), Mathf.Clamp(position.z, min.z, max.z));
				return (closest - position).sqrMagnitude <= radius * radius;
			}).ToArray();
		}
	}

	/// <summary>Walks straight toward its destination at its speed; no nav mesh.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, angularSpeed = 120, acceleration = 8;
		public Vector3 destination;
		bool hasPath;

		public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, destination) : Mathf.Infinity; } }

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			hasPath = true;
			return true;
		}

		internal void Advance()
		{
			// The agent moves at full speed with no acceleration and never turns the object,
			// unlike Unity's agent.
			if (hasPath) transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
		}
	}
}
