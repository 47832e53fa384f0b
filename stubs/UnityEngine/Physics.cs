// Stand-in for the engine's physics (UnityEngine), kept plain: rigidbodies move by velocity,
// gravity, forces and spin; each collider is a box around its transform; an overlap sends
// OnTriggerEnter/OnTriggerStay, or OnCollisionEnter and stops the body at the surface it hit.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Step(float dt)
		{
			List<Rigidbody> bodies = new List<Rigidbody>();
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject o in Engine.objects)
			{
				if (!o.active) continue;
				Rigidbody b = o.GetComponent<Rigidbody>();
				if (b != null) bodies.Add(b);
				Collider c = o.GetComponent<Collider>();
				if (c != null && c.enabled) colliders.Add(c);
			}
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (Rigidbody b in bodies)
			{
				if (b.isKinematic) continue;
				Vector3 before = b.transform.position;
				if (b.useGravity) b.velocity = b.velocity + gravity * dt;
				b.velocity = b.velocity + b.force * dt;
				b.force = Vector3.zero;
				b.transform.position = before + b.velocity * dt;
				Collider own = b.GetComponent<Collider>();
				if (own == null) continue;
				foreach (Collider other in colliders)
				{
					if (other == own || !own.Bounds().Overlaps(other.Bounds())) continue;
					(Collider, Collider) key = (own, other);
					now.Add(key);
					bool fresh = !touching.Contains(key);
					if (own.isTrigger || other.isTrigger)
					{
						Engine.Send(other.gameObject, fresh ? "OnTriggerEnter" : "OnTriggerStay", own);
						Engine.Send(own.gameObject, fresh ? "OnTriggerEnter" : "OnTriggerStay", other);
					}
					else if (fresh)
					{
						// The body stops at the top of what it hit and loses its vertical speed.
						Bounds ob = other.Bounds();
						b.transform.position = new Vector3(b.transform.position.x, ob.max.y + own.Bounds().size.y / 2, b.transform.position.z);
						b.velocity = new Vector3(b.velocity.x, 0, b.velocity.z);
						Engine.Send(other.gameObject, "OnCollisionEnter", new Collision { collider = own });
						Engine.Send(own.gameObject, "OnCollisionEnter", new Collision { collider = other });
					}
				}
			}
			touching.Clear();
			touching.UnionWith(now);
		}
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Vector3 min { get { return center - size / 2; } }
		public Vector3 max { get { return center + size / 2; } }
		public bool Overlaps(Bounds o)
		{
			return min.x <= o.max.x && max.x >= o.min.x && min.y <= o.max.y && max.y >= o.min.y && min.z <= o.max.z && max.z >= o.min.z;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool useGravity = true;
		public bool isKinematic;
		public float maxAngularVelocity = 7;
		internal Vector3 force;

		public void AddForce(Vector3 f, ForceMode mode)
		{
			if (mode == ForceMode.Impulse || mode == ForceMode.VelocityChange) velocity = velocity + f;
			else force = force + f;
		}

		public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }

		public void AddTorque(Vector3 torque) { angularVelocity = angularVelocity + torque * Engine.FRAME_TIME; }
	}

	/// <summary>A box around its transform: the transform's scale times size.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 size = Vector3.one;

		internal Bounds Bounds()
		{
			Vector3 s = transform.localScale;
			return new Bounds { center = transform.position, size = new Vector3(s.x * size.x, s.y * size.y, s.z * size.z) };
		}
	}

	public class BoxCollider : Collider { }

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.gameObject.GetComponent<Rigidbody>(); } }
	}
}
