// Stand-in for the engine's built-in components and assets (UnityEngine): GUI textures and
// texts, animation, audio, cameras, renderers, rigidbodies and colliders. No rendering and no
// sound: what a player would see or hear is printed by Engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Font : Object { }
	public class Material : Object
	{
		public Texture mainTexture;
	}
	public class AudioClip : Object { }

	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class GUIElement : Behaviour { }

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		/// <summary>The position is the centre in screen units (0..1), localScale the size in
		/// screen units, pixelInset an offset and extra size in pixels.</summary>
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			float w = Screen.width, h = Screen.height;
			return new Rect(p.x * w - s.x * w / 2 + pixelInset.x, p.y * h - s.y * h / 2 + pixelInset.y,
				s.x * w + pixelInset.width, s.y * h + pixelInset.height);
		}
	}

	public class GUIText : GUIElement
	{
		string shown;
		public Font font;

		public string text
		{
			get { return shown; }
			set
			{
				if (value != shown) Engine.Print("text " + gameObject.name + ": " + (value ?? "").Replace("\n", "\\n"));
				shown = value;
			}
		}
	}

	public struct Keyframe
	{
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	public class AnimationCurve
	{
		readonly List<Keyframe> keys = new List<Keyframe>();
		public AnimationCurve(params Keyframe[] keys) { foreach (Keyframe k in keys) AddKey(k); }
		public int AddKey(Keyframe key) { keys.Add(key); keys.Sort((a, b) => a.time.CompareTo(b.time)); return keys.IndexOf(key); }
		internal float length { get { return keys.Count == 0 ? 0 : keys[keys.Count - 1].time; } }

		public float Evaluate(float t)
		{
			if (keys.Count == 0) return 0;
			if (t <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Count; i++)
				if (t <= keys[i].time)
					return keys[i - 1].value + (keys[i].value - keys[i - 1].value) * (t - keys[i - 1].time) / (keys[i].time - keys[i - 1].time);
			return keys[keys.Count - 1].value;
		}
	}

	public class AnimationClip : Object
	{
		internal readonly Dictionary<string, AnimationCurve> curves = new Dictionary<string, AnimationCurve>();
		public void ClearCurves() { curves.Clear(); }
		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve) { curves[propertyName] = curve; }
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1;
		public float time;
		internal bool playing;
		internal WrapMode wrapMode;
		internal AnimationClip clip;
		internal string endEvent;
	}

	/// <summary>A played clip counts as playing for a short fixed time of animation time (game time
	/// times the state's speed), or until stopped when it loops; a clip built from curves runs for
	/// its curves' length and moves the transform along them.</summary>
	public class Animation : Behaviour, System.Collections.IEnumerable
	{
		public const float CLIP_LENGTH = 0.3f;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public WrapMode wrapMode;

		public AnimationState this[string clip]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(clip, out s)) { s = new AnimationState { name = clip }; states[clip] = s; }
				return s;
			}
		}

		public System.Collections.IEnumerator GetEnumerator() { return new List<AnimationState>(states.Values).GetEnumerator(); }

		public bool isPlaying { get { foreach (AnimationState s in states.Values) if (s.playing) return true; return false; } }
		public bool IsPlaying(string clip) { AnimationState s; return states.TryGetValue(clip, out s) && s.playing; }

		public bool Play() { return Play("default"); }

		public bool Play(string clip)
		{
			foreach (AnimationState other in states.Values) other.playing = false;
			AnimationState s = this[clip];
			s.playing = true;
			s.time = 0;
			s.wrapMode = wrapMode;
			Engine.animations.Add(this);
			return true;
		}

		public void Stop() { foreach (AnimationState s in states.Values) s.playing = false; }
		public void Stop(string clip) { this[clip].playing = false; }

		public void AddClip(AnimationClip clip, string newName) { this[newName].clip = clip; }

		/// <summary>For levels: a method sent to this object's scripts when the clip finishes,
		/// standing in for an event that the art's clip carried.</summary>
		public void SetEndEvent(string clip, string method) { this[clip].endEvent = method; }

		/// <summary>Advances every playing state; returns false once none plays.</summary>
		internal bool Advance(float dt)
		{
			bool any = false;
			foreach (AnimationState s in new List<AnimationState>(states.Values))
			{
				if (!s.playing) continue;
				s.time += dt * s.speed;
				float length = CLIP_LENGTH;
				if (s.clip != null && s.clip.curves.Count > 0)
				{
					length = 0;
					foreach (AnimationCurve c in s.clip.curves.Values) length = Math.Max(length, c.length);
					Vector3 p = transform.localPosition;
					AnimationCurve cx, cy, cz;
					if (s.clip.curves.TryGetValue("localPosition.x", out cx)) p.x = cx.Evaluate(s.time);
					if (s.clip.curves.TryGetValue("localPosition.y", out cy)) p.y = cy.Evaluate(s.time);
					if (s.clip.curves.TryGetValue("localPosition.z", out cz)) p.z = cz.Evaluate(s.time);
					transform.localPosition = p;
				}
				if (s.wrapMode == WrapMode.Loop || s.time < length) { any = true; continue; }
				s.playing = false;
				if (s.endEvent != null) Engine.Send(gameObject, s.endEvent, null);
			}
			return any;
		}
	}

	public class AudioSource : Behaviour
	{
		public const float CLIP_LENGTH = 1f;
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		bool playing;
		float endTime;

		public bool isPlaying { get { return playing && (loop || Time.realtimeSinceStartup < endTime); } }

		public void Play()
		{
			playing = true;
			endTime = Time.realtimeSinceStartup + CLIP_LENGTH;
			Engine.Print("sound " + (clip == null ? "none" : clip.name));
		}

		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float nearClipPlane = 0.3f;

		/// <summary>A point on the plane z in front of the camera, spanning the field of view.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float half = p.z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			Vector3 local = new Vector3((p.x / Screen.width * 2 - 1) * half * Screen.width / Screen.height, (p.y / Screen.height * 2 - 1) * half, p.z);
			return transform.position + transform.rotation * local;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class TrailRenderer : Renderer
	{
		public float time;
	}

	public class LineRenderer : Renderer
	{
		internal Vector3[] points = new Vector3[0];
		public void SetVertexCount(int count) { Array.Resize(ref points, count); }
		public void SetPosition(int index, Vector3 position) { points[index] = position; }
		public void SetColors(Color start, Color end) { }
	}
}
