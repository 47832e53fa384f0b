// The host's commands (see README): it sets the touches and keys of each frame, runs frames and
// prints the screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

namespace Host
{
	public class Host
	{
		readonly TextWriter output;

		Host(TextWriter output) { this.output = output; }

		/// <summary>A fresh start of the app: a fresh engine and game state, the save folder given,
		/// level 0 loaded.</summary>
		public static Host Start(string saveFolder, bool galaxyY, TextWriter output)
		{
			Host host = new Host(output);
			// The level is loaded last, after the engine hooks, the restored statics, the save
			// folder and the reloaded prefs are in place, so the level's scripts start against all
			// of them.
			Engine.Reset();
			Engine.Output = output.WriteLine;
			Engine.LevelBuilder = Levels.Build;
			GoogleIAB.Reset();
			GoogleIABManager.Reset();
			RestoreStatics();
			Application.persistentDataPath = saveFolder;
			PreviewLabs.PlayerPrefs1.Reload();
			AndroidJavaObject.galaxyY = galaxyY;
			Engine.LoadLevel(0);
			return host;
		}

		/// <summary>
		/// Holds the first-seen value of every writable static field in GameData's assembly. It is
		/// captured on the first Start and copied back on each later one.
		/// </summary>
		static Dictionary<FieldInfo, object> firstStatics;

		/// <summary>Puts the game's static fields back as a new process has them.</summary>
		static void RestoreStatics()
		{
			if (firstStatics == null)
			{
				firstStatics = new Dictionary<FieldInfo, object>();
				foreach (Type t in typeof(GameData).Assembly.GetTypes())
				{
					// Static fields of an open generic type cannot be read, so such types are
					// skipped.
					if (t.IsGenericTypeDefinition) continue;
					// The class constructor runs before the values are read, so the snapshot holds
					// initialised values, for example GameData.ballType as 31 rather than 0.
					System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsLiteral && !f.IsInitOnly) firstStatics[f] = Copy(f.GetValue(null));
				}
			}
			// Each restore hands out fresh copies, so the game's changes to a restored array never
			// reach the snapshot.
			foreach (KeyValuePair<FieldInfo, object> p in firstStatics) p.Key.SetValue(null, Copy(p.Value));
		}

		/// <summary>
		/// Arrays are cloned shallowly, and strings and value types are returned as they are. Any
		/// other object is replaced by a new instance from its parameterless constructor, so its
		/// contents are not carried over.
		/// </summary>
		static object Copy(object value)
		{
			if (value is Array) return ((Array)value).Clone();
			if (value == null || value is string || value.GetType().IsValueType) return value;
			return Activator.CreateInstance(value.GetType());
		}

		public void Run(string command)
		{
			// Empty entries are dropped, so repeated spaces split like one and a blank line does
			// nothing.
			string[] w = command.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) return;
			switch (w[0])
			{
			case "wait":
				Wait(float.Parse(w[1], CultureInfo.InvariantCulture));
				break;
			case "tap":
				// A tap takes two frames at the same point: it begins on one frame and ends on the
				// next.
				Vector2 p = Centre(w[1], w.Length > 2 ? int.Parse(w[2]) : 1);
				Frame(At(p, TouchPhase.Began));
				Frame(At(p, TouchPhase.Ended));
				break;
			case "swipe":
				// A number after a name picks the Nth object of that name.
				List<Vector2> points = new List<Vector2>();
				for (int i = 1; i < w.Length; i++)
				{
					int nth = 1;
					// A following word that parses as an int is taken as the index. For example,
					// "swipe a 2 b" gives the second "a" and then the first "b".
					bool numbered = i + 1 < w.Length && int.TryParse(w[i + 1], out nth);
					points.Add(Centre(w[i], numbered ? nth : 1));
					if (numbered) i++;
				}
				// Each point gets its own frame, Began for the first and Moved for the rest, and
				// then an extra Ended frame follows; three points make four frames.
				for (int i = 0; i < points.Count; i++) Frame(At(points[i], i == 0 ? TouchPhase.Began : TouchPhase.Moved));
				Frame(At(points[points.Count - 1], TouchPhase.Ended));
				break;
			case "touch":
				// The phase name is matched ignoring case, and the coordinates parse in the
				// invariant culture.
				TouchPhase phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), w[3], true);
				Frame(At(new Vector2(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture)), phase));
				break;
			case "key":
				if (w[1] != "escape") throw new ArgumentException("unknown key " + w[1]);
				Engine.PressKey(KeyCode.Escape);
				Frame();
				break;
			case "focus":
				// "on" sends focus true and pause false, and any other word sends the reverse; no
				// frame is run.
				Engine.Broadcast("OnApplicationFocus", w[1] == "on");
				Engine.Broadcast("OnApplicationPause", w[1] != "on");
				break;
			case "show":
				Show();
				break;
			default:
				throw new ArgumentException("unknown command " + w[0]);
			}
		}

		public void Wait(float seconds)
		{
			// Seconds are rounded to whole frames, so a wait under half a frame runs none, and the
			// loop stops early once the game quits.
			int frames = (int)Math.Round(seconds / Engine.FRAME_TIME);
			for (int i = 0; i < frames && !Engine.quit; i++) Frame();
		}

		static Touch At(Vector2 p, TouchPhase phase) { return new Touch { position = p, phase = phase }; }

		void Frame(params Touch[] touches)
		{
			Engine.SetTouches(touches);
			Engine.Frame();
		}

		/// <summary>The centre of the Nth active object of that name, as its GUI texture lies on the screen.</summary>
		static Vector2 Centre(string name, int nth)
		{
			foreach (GameObject o in Engine.Objects)
			{
				// nth counts down only on active objects with this name, so 1 returns the first
				// match and 2 skips one.
				if (!o.active || o.name != name || --nth > 0) continue;
				Rect r = ScreenRect(o);
				return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
			}
			// This also happens when fewer than N such objects are active.
			throw new ArgumentException("no active GUI object " + name);
		}

		static Rect ScreenRect(GameObject o)
		{
			// A GUIText gets a zero-size rect at its position, which holds screen fractions scaled
			// to pixels. Both kinds pass through Levels.OnScreen for camera viewports.
			if (o.GetComponent<GUIText>() == null) return Levels.OnScreen(o, o.guiTexture.GetScreenRect());
			Vector3 p = o.transform.position;
			return Levels.OnScreen(o, new Rect(p.x * UnityEngine.Screen.width, p.y * UnityEngine.Screen.height, 0, 0));
		}

		void Show()
		{
			output.WriteLine("level " + Application.loadedLevel);
			foreach (GameObject o in Engine.Objects)
			{
				if (!o.active) continue;
				GUITexture t = o.GetComponent<GUITexture>();
				GUIText g = o.GetComponent<GUIText>();
				if (t == null && g == null) continue;
				string line = "  " + o.name + " " + ScreenRect(o);
				if (t != null) line += " texture " + (t.texture == null ? "none" : t.texture.name);
				// Newlines are escaped so each object stays on one line, and null text prints as
				// empty.
				if (g != null) line += " text \"" + (g.text ?? "").Replace("\n", "\\n") + "\"";
				output.WriteLine(line);
			}
		}
	}
}
