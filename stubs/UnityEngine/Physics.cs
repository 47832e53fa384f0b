// Stand-in for the engine's physics (UnityEngine), kept plain: rigidbodies move by velocity,
// gravity and forces; each collider is a box around its transform; a body reaching into one
// sends OnTriggerEnter/OnTriggerStay, or OnCollisionEnter and rests on the surface it hit.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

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
			// Triggers come first, so that a body that crosses into one and onto a surface in the
			// same step is reported by the trigger first.
			colliders.Sort((a, c) => c.isTrigger.CompareTo(a.isTrigger));
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (Rigidbody b in bodies)
			{
				if (b.useGravity) b.velocity = b.velocity + gravity * dt;
				b.velocity = b.velocity + b.force * dt;
				b.force = Vector3.zero;
				b.transform.position = b.transform.position + b.velocity * dt;
				float spin = Mathf.Clamp(b.angularVelocity.magnitude, 0, b.maxAngularVelocity);
				if (spin > 0) b.transform.rotation = Quaternion.AngleAxis(spin * dt * Mathf.Rad2Deg, b.angularVelocity) * b.transform.rotation;
				Collider own = b.GetComponent<Collider>();
				if (own == null) continue;
				Vector3 half = own.Size() / 2;
				foreach (Collider other in colliders)
				{
					if (other == own || !other.Holds(b.transform.position, half)) continue;
					(Collider, Collider) key = (own, other);
					now.Add(key);
					bool fresh = !touching.Contains(key);
					if (own.isTrigger || other.isTrigger)
					{
						Engine.Send(other.gameObject, fresh ? "OnTriggerEnter" : "OnTriggerStay", own);
						Engine.Send(own.gameObject, fresh ? "OnTriggerEnter" : "OnTriggerStay", other);
						continue;
					}
					// The body rests on top of what it hit and loses its downward speed.
					Vector3 p = b.transform.position;
					b.transform.position = new Vector3(p.x, other.transform.position.y + other.Size().y / 2 + half.y, p.z);
					if (b.velocity.y < 0) b.velocity = new Vector3(b.velocity.x, 0, b.velocity.z);
					if (fresh)
					{
						Engine.Send(other.gameObject, "OnCollisionEnter", new Collision { collider = own });
						Engine.Send(own.gameObject, "OnCollisionEnter", new Collision { collider = other });
					}
				}
			}
			touching.Clear();
			touching.UnionWith(now);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool useGravity = true;
		public float maxAngularVelocity = 7;
		internal Vector3 force;

		public void AddForce(Vector3 f, ForceMode mode)
		{
			// An inactive body is out of the simulation.
			if (!gameObject.active) return;
			if (mode == ForceMode.Impulse || mode == ForceMode.VelocityChange) velocity = velocity + f;
			else force = force + f;
		}

		public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }

		public void AddTorque(Vector3 torque) { angularVelocity = angularVelocity + torque * Engine.FRAME_TIME; }
	}

	/// <summary>A box around its transform: the transform's scale times size, turned with it.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 size = Vector3.one;

		internal Vector3 Size()
		{
			Vector3 s = transform.localScale;
			return new Vector3(s.x * size.x, s.y * size.y, s.z * size.z);
		}

		/// <summary>Whether a body of that half size centred at p reaches into the box.</summary>
		internal bool Holds(Vector3 p, Vector3 half)
		{
			Quaternion r = transform.rotation;
			Vector3 local = new Quaternion(-r.x, -r.y, -r.z, r.w) * (p - transform.position);
			Vector3 s = Size() / 2;
			return Mathf.Abs(local.x) <= s.x + half.x && Mathf.Abs(local.y) <= s.y + half.y && Mathf.Abs(local.z) <= s.z + half.z;
		}
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.gameObject.GetComponent<Rigidbody>(); } }
	}
}
