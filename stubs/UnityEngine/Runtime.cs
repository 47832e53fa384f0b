// Stand-in for the engine's runtime (UnityEngine): time, input, screen, application, debug
// output, resources and the frame loop (Engine) that the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None = 0, Escape = 27 }

	public enum RuntimePlatform { Android = 11 }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
		public static float realtimeSinceStartup;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static bool multiTouchEnabled = true;
		internal static List<KeyCode> keysDown = new List<KeyCode>();
		public static int touchCount { get { return touches.Length; } }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 480 by 320 in this stub, unlike Unity, where Screen.width and Screen.height
		/// report the size of the actual display.
		/// </summary>
		public static int width = 480;
		public static int height = 320;
	}

	public static class Application
	{
		public static int loadedLevel;
		/// <summary>
		/// Always Android in this stub, unlike Unity, where Application.platform reports the
		/// platform the player is running on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static string persistentDataPath = "save";
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
		/// <summary>
		/// In this stub, Quit only sets a flag and prints "quit" for the host, which decides what
		/// to do next; in Unity it ends the running player.
		/// </summary>
		public static void Quit() { Engine.quit = true; Engine.Print("quit"); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print("log " + message); }
	}

	public static class Resources
	{
		/// <summary>
		/// Any path gives a new Texture2D whose name is the path, unlike Unity, where
		/// Resources.Load loads the asset stored at that path and returns null when there is none.
		/// </summary>
		public static Object Load(string path) { return new Texture2D { name = path }; }
	}

	/// <summary>The frame loop and scene of the engine stand-in; the host drives it.</summary>
	public static class Engine
	{
		public const float FRAME_TIME = 1f / 30;
		public static Action<string> Output = Console.WriteLine;
		/// <summary>Builds a level's objects; the engine then wakes its scripts.</summary>
		public static Action<int> LevelBuilder;
		public static bool quit;
		internal static int pendingLevel = -1;
		internal static List<GameObject> objects = new List<GameObject>();
		static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static List<Invocation> invokes = new List<Invocation>();
		static List<Routine> routines = new List<Routine>();
		internal static HashSet<Animation> animations = new HashSet<Animation>();
		static List<Object> toDestroy = new List<Object>();
		static bool loading;
		static List<Action> later = new List<Action>();

		internal class Invocation { public MonoBehaviour owner; public string method; public float due; }
		class Routine { public MonoBehaviour owner; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public float wakeAt; }

		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

		public static void Print(string line) { Output(line); }

		/// <summary>Runs an answer at the start of the next frame.</summary>
		public static void Later(Action action) { later.Add(action); }

		/// <summary>A fresh engine: no objects, time 0, no input.</summary>
		public static void Reset()
		{
			ClearScene();
			later.Clear();
			Time.time = Time.realtimeSinceStartup = Time.deltaTime = 0; Time.timeScale = 1;
			Input.touches = new Touch[0]; Input.keysDown.Clear(); Input.multiTouchEnabled = true;
			Application.loadedLevel = 0; pendingLevel = -1; quit = false;
		}

		/// <summary>Replaces the scene with the given level at once, as a level load does.</summary>
		public static void LoadLevel(int level)
		{
			foreach (GameObject o in objects) { o.destroyed = true; foreach (Component c in o.components) c.destroyed = true; }
			ClearScene();
			Application.loadedLevel = level;
			loading = true;
			try { LevelBuilder(level); }
			finally { loading = false; }
			foreach (MonoBehaviour mb in scripts.ToArray()) if (mb.gameObject.active) Wake(mb);
			Print("level " + level);
		}

		static void ClearScene()
		{
			objects.Clear(); scripts.Clear(); invokes.Clear(); routines.Clear(); animations.Clear(); toDestroy.Clear();
			Physics.touching.Clear();
		}

		/// <summary>For levels: makes an object an asset outside the scene, which scripts copy.</summary>
		public static void Prefab(GameObject o)
		{
			objects.Remove(o);
			foreach (Component c in o.components) if (c is MonoBehaviour) scripts.Remove((MonoBehaviour)c);
		}

		public static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in a.GetTypes())
					if (t.Name == name && typeof(Component).IsAssignableFrom(t)) return t;
			throw new ArgumentException("no component type " + name);
		}

		internal static void Added(MonoBehaviour mb)
		{
			scripts.Add(mb);
			if (!loading && mb.gameObject.active) Wake(mb);
		}

		internal static void AwakePending(GameObject o)
		{
			if (loading) return;
			foreach (Component c in o.components.ToArray())
				if (c is MonoBehaviour && !((MonoBehaviour)c).awoken) Wake((MonoBehaviour)c);
		}

		static void Wake(MonoBehaviour mb)
		{
			if (mb.awoken) return;
			mb.awoken = true;
			Call(mb, "Awake", null);
		}

		static MethodInfo Find(Type t, string method)
		{
			for (; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == method) return m;
			return null;
		}

		static void Call(MonoBehaviour mb, string method, object arg)
		{
			MethodInfo m = Find(mb.GetType(), method);
			if (m == null) return;
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { arg };
			try { object r = m.Invoke(mb, args); if (r is IEnumerator) StartRoutine(mb, (IEnumerator)r); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		static bool Live(MonoBehaviour mb) { return !mb.destroyed && !mb.gameObject.destroyed && mb.gameObject.active; }

		/// <summary>Sends a message to the scripts of one object.</summary>
		public static void Send(GameObject o, string method, object arg)
		{
			foreach (Component c in o.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) Call((MonoBehaviour)c, method, arg);
		}

		/// <summary>Sends a message to every script on an active object.</summary>
		public static void Broadcast(string method, object arg)
		{
			foreach (MonoBehaviour mb in scripts.ToArray()) if (Live(mb)) Call(mb, method, arg);
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
		{
			Routine r = new Routine { owner = owner };
			r.stack.Push(routine);
			routines.Add(r);
			Step(r);
			return new Coroutine();
		}

		// Runs a routine up to its next yield; a finished routine leaves the list.
		static void Step(Routine r)
		{
			while (r.stack.Count > 0)
			{
				IEnumerator top = r.stack.Peek();
				if (!top.MoveNext()) { r.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator) { r.stack.Push((IEnumerator)y); continue; }
				r.wakeAt = y is WaitForSeconds ? Time.time + ((WaitForSeconds)y).seconds : Time.time;
				return;
			}
			routines.Remove(r);
		}

		internal static void QueueDestroy(Object obj) { if (obj != null) toDestroy.Add(obj); }

		/// <summary>Copies an object with its components, field values and children.</summary>
		internal static GameObject Clone(GameObject src)
		{
			bool was = loading;
			loading = true;
			GameObject copy = new GameObject(src.name + "(Clone)");
			List<MonoBehaviour> added = new List<MonoBehaviour>();
			try
			{
				Transform t = copy.transform;
				t.localScale = src.transform.localScale;
				t.position = src.transform.position;
				t.rotation = src.transform.rotation;
				foreach (Component c in src.components)
				{
					if (c is Transform || c.destroyed) continue;
					Component n = copy.AddComponent(c.GetType());
					for (Type ty = c.GetType(); ty != typeof(Component); ty = ty.BaseType)
						foreach (FieldInfo f in ty.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (f.Name != "awoken" && f.Name != "started") f.SetValue(n, f.GetValue(c));
					n.gameObject = copy;
					if (n is MonoBehaviour) added.Add((MonoBehaviour)n);
				}
				foreach (Transform child in src.transform.children.ToArray())
				{
					GameObject cc = Clone(child.gameObject);
					cc.name = child.gameObject.name;
					cc.transform.parent = t;
				}
				copy.active = src.active;
			}
			finally { loading = was; }
			if (!loading) foreach (MonoBehaviour mb in added) if (mb.gameObject.active) Wake(mb);
			return copy;
		}

		/// <summary>One frame: Start, Update, due Invokes and coroutines, physics, FixedUpdate,
		/// LateUpdate, animations, destruction, then a pending level load. Input set for the frame
		/// is cleared after it.</summary>
		public static void Frame()
		{
			// Every frame advances by the fixed FRAME_TIME (scaled by timeScale) in this stub,
			// unlike Unity, where deltaTime follows the real length of each frame.
			Time.deltaTime = FRAME_TIME * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += FRAME_TIME;
			List<Action> due = later;
			later = new List<Action>();
			foreach (Action a in due) a();
			foreach (MonoBehaviour mb in scripts.ToArray())
				if (Live(mb) && mb.enabled && mb.awoken && !mb.started) { mb.started = true; Call(mb, "Start", null); }
			Each("Update");
			foreach (Invocation i in invokes.ToArray())
				if (i.due <= Time.time && invokes.Contains(i) && Live(i.owner)) { invokes.Remove(i); Call(i.owner, i.method, null); }
			foreach (Routine r in routines.ToArray())
				if (r.wakeAt <= Time.time && routines.Contains(r) && Live(r.owner)) Step(r);
			Physics.Step(Time.deltaTime);
			// In this stub FixedUpdate runs exactly once per frame, after the physics step. Unity
			// calls it on its own fixed timestep, zero or more times a frame, before the physics
			// simulation runs.
			Each("FixedUpdate");
			Each("LateUpdate");
			foreach (Animation a in new List<Animation>(animations))
				if (!a.gameObject.destroyed && !a.Advance(Time.deltaTime)) animations.Remove(a);
			foreach (Object o in toDestroy.ToArray()) Destroy(o);
			toDestroy.Clear();
			// Touches last for one frame only here, so the host has to set them again. In Unity a
			// touch stays in Input.touches for every frame the finger is down.
			Input.touches = new Touch[0];
			Input.keysDown.Clear();
			if (pendingLevel >= 0) { int level = pendingLevel; pendingLevel = -1; LoadLevel(level); }
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour mb in scripts.ToArray())
				if (Live(mb) && mb.enabled && mb.started) Call(mb, method, null);
		}

		static void Destroy(Object o)
		{
			if (o is GameObject)
			{
				GameObject g = (GameObject)o;
				foreach (Transform child in g.transform.children.ToArray()) Destroy(child.gameObject);
				foreach (Component c in g.components) { c.destroyed = true; if (c is MonoBehaviour) scripts.Remove((MonoBehaviour)c); }
				objects.Remove(g);
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			}
			else if (o is MonoBehaviour) scripts.Remove((MonoBehaviour)o);
			if (o is Component) ((Component)o).gameObject.components.Remove((Component)o);
			o.destroyed = true;
		}

		// Input for the next frame, set by the host.
		public static void SetTouches(params Touch[] touches) { Input.touches = touches; }
		public static void PressKey(KeyCode key) { Input.keysDown.Add(key); }
	}
}
