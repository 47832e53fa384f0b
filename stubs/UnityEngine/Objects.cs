// Stand-in for the engine's object model (UnityEngine): objects, components, scripts and the
// transform hierarchy, kept plainly in memory and run by Engine's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static void Destroy(Object obj) { Engine.QueueDestroy(obj); }

		/// <summary>
		/// Only a GameObject can be cloned here, and any other Object, such as a component, fails
		/// the cast. Unity instead clones the component's whole GameObject and returns the copied
		/// component.
		/// </summary>
		public static Object Instantiate(Object original) { return Engine.Clone((GameObject)original); }

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool isActive = true;

		/// <summary>
		/// Unity names such an object "New Game Object", while this stub names it "GameObject".
		/// </summary>
		public GameObject() : this("GameObject") { }

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }

		public bool active
		{
			get { return isActive; }
			set
			{
				isActive = value;
				if (value) Engine.AwakePending(this);
			}
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.SetActiveRecursively(state);
		}

		// Built-in components appear on first use; colliders only where a level adds them.
		T BuiltIn<T>() where T : Component { T c = GetComponent<T>(); return c != null ? c : AddComponent<T>(); }
		/// <summary>
		/// Unity returns null from these shortcuts when the component is missing, but this stub
		/// adds one instead, so they never give null.
		/// </summary>
		public Animation animation { get { return BuiltIn<Animation>(); } }
		public GUITexture guiTexture { get { return BuiltIn<GUITexture>(); } }
		public GUIText guiText { get { return BuiltIn<GUIText>(); } }
		public AudioSource audio { get { return BuiltIn<AudioSource>(); } }
		public Rigidbody rigidbody { get { return BuiltIn<Rigidbody>(); } }
		public Camera camera { get { return BuiltIn<Camera>(); } }
		public Renderer renderer { get { return BuiltIn<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public T GetComponent<T>() where T : Component { return GetComponent(typeof(T)) as T; }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (!c.destroyed && c.GetType().Name == type) return c;
			return null;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(string className) { return AddComponent(Engine.FindType(className)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			if (c is MonoBehaviour) Engine.Added((MonoBehaviour)c);
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return gameObject.animation; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Camera camera { get { return gameObject.camera; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string method, float time) { Engine.invokes.Add(new Engine.Invocation { owner = this, method = method, due = Time.time + time }); }

		public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.owner == (object)this); }

		public void CancelInvoke(string method) { Engine.invokes.RemoveAll(i => i.owner == (object)this && i.method == method); }

		public bool IsInvoking(string method) { return Engine.invokes.Exists(i => i.owner == (object)this && i.method == method); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartRoutine(this, routine); }

		public Coroutine StartCoroutine(string method)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return StartCoroutine((IEnumerator)m.Invoke(this, null));
		}
	}

	public class Transform : Component
	{
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentT; }
			set
			{
				// The world position and rotation stay where they were, as in the engine.
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }

		public Vector3 position
		{
			// The parents' rotation and position count here but their localScale does not, unlike
			// Unity, where a scaled parent also scales the child's world offset. In the same way,
			// localToWorldMatrix carries only this transform's own localScale.
			get { return parentT == null ? localPos : parentT.rotation * localPos + parentT.position; }
			set { localPos = parentT == null ? value : Inverse(parentT.rotation) * (value - parentT.position); }
		}

		public Quaternion rotation
		{
			get { return parentT == null ? localRot : parentT.rotation * localRot; }
			set { localRot = parentT == null ? value : Inverse(parentT.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Matrix4x4 localToWorldMatrix { get { return new Matrix4x4 { position = position, rotation = rotation, scale = localScale }; } }

		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 point) { rotation = Quaternion.LookRotation(point - position, Vector3.up); }

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
	}

	public class YieldInstruction { }

	public class Coroutine : YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
