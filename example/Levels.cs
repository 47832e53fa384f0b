// What each level holds, built in code in place of the scene files: the level's scripts, a
// blank placeholder for every reference field the scene would have filled, and the few facts
// that the code measures against.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Host
{
	public static class Levels
	{
		// Placeholders sit in cells of this size on the 480 x 320 screen, so none overlap.
		const float CELL_W = 16, CELL_H = 10;
		static List<MonoBehaviour> scripts;
		static Dictionary<string, GameObject> placeholders;
		static Dictionary<string, int> sizes;
		static int cell;

		public static void Build(int level)
		{
			scripts = new List<MonoBehaviour>();
			placeholders = new Dictionary<string, GameObject>();
			sizes = new Dictionary<string, int>();
			cell = 0;
			switch (level)
			{
			case 0:
				Scripts(typeof(Starter), typeof(CT_Audio), typeof(fps_ui));
				Helper("Starter.lockSignTitle", typeof(FontSelect_LockSign));
				Helper("Starter.lockSignSign", typeof(FontSelect_LockSign));
				Fill();
				Textured("Starter.bannerButtons", "Starter.iconButtons", "Starter.background", "Starter.gray");
				Parent("Starter.lockSignAll", "Starter.lockSignTitle", "Starter.lockSignSign");
				Inactive("Starter.background", "Starter.gray", "Starter.lockSignAll", "Starter.lockSignTitle", "Starter.lockSignSign");
				// The buttons fly in when the splash is gone.
				Inactive("Starter.bannerButtons[0]", "Starter.bannerButtons[1]", "Starter.bannerButtons[2]", "Starter.bannerButtons[3]");
				Inactive("Starter.iconButtons[0]", "Starter.iconButtons[1]", "Starter.iconButtons[2]");
				break;
			default:
				Engine.Print("level " + level + " is not there");
				break;
			}
		}

		static void Scripts(params Type[] types)
		{
			foreach (Type t in types) scripts.Add((MonoBehaviour)new GameObject(t.Name).AddComponent(t));
		}

		/// <summary>A script that the scene carried on one of the placeholders.</summary>
		static void Helper(string placeholder, Type type)
		{
			scripts.Add((MonoBehaviour)Placeholder(placeholder).AddComponent(type));
		}

		static void Parent(string parent, params string[] children)
		{
			foreach (string c in children) placeholders[c].transform.parent = placeholders[parent].transform;
		}

		/// <summary>The placeholders whose names start so are GUI textures on the screen.</summary>
		static void Textured(params string[] prefixes)
		{
			foreach (KeyValuePair<string, GameObject> p in placeholders)
				foreach (string prefix in prefixes)
					if (p.Key.StartsWith(prefix) && p.Value.GetComponent<GUITexture>() == null) p.Value.AddComponent<GUITexture>();
		}

		static void Inactive(params string[] names)
		{
			foreach (string n in names) placeholders[n].active = false;
		}

		static GameObject Placeholder(string name)
		{
			GameObject o;
			if (placeholders.TryGetValue(name, out o)) return o;
			o = new GameObject(name);
			int columns = (int)(480 / CELL_W);
			int x = cell % columns, y = cell / columns;
			cell++;
			o.transform.position = new Vector3((x + 0.5f) * CELL_W / 480, 1 - (y + 0.5f) * CELL_H / 320, 0);
			o.transform.localScale = new Vector3(CELL_W / 480, CELL_H / 320, 1);
			placeholders[name] = o;
			return o;
		}

		/// <summary>Fills every public reference field of every script of the level: with the
		/// level's script of that type, or else a blank placeholder named Class.field.</summary>
		static void Fill()
		{
			for (int s = 0; s < scripts.Count; s++)
			{
				MonoBehaviour mb = scripts[s];
				string cls = mb.GetType().Name;
				foreach (FieldInfo f in mb.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				{
					string name = cls + "." + f.Name;
					if (f.FieldType.IsArray)
					{
						Type e = f.FieldType.GetElementType();
						if (!Fillable(e)) continue;
						Array a = (Array)f.GetValue(mb);
						int size;
						if (sizes.TryGetValue(name, out size) || a == null) a = Array.CreateInstance(e, size);
						for (int i = 0; i < a.Length; i++)
							if (a.GetValue(i) == null) a.SetValue(Value(e, name + "[" + i + "]"), i);
						f.SetValue(mb, a);
					}
					else if (Fillable(f.FieldType) && (UnityEngine.Object)f.GetValue(mb) == null)
					{
						f.SetValue(mb, Value(f.FieldType, name));
					}
				}
			}
		}

		static bool Fillable(Type t) { return typeof(UnityEngine.Object).IsAssignableFrom(t); }

		static object Value(Type t, string name)
		{
			if (typeof(MonoBehaviour).IsAssignableFrom(t)) return scripts.Find(t.IsInstanceOfType);
			if (t == typeof(GameObject)) return Placeholder(name);
			if (t == typeof(Transform)) return Placeholder(name).transform;
			if (typeof(Component).IsAssignableFrom(t))
			{
				GameObject o = Placeholder(name);
				return o.GetComponent(t) ?? o.AddComponent(t);
			}
			UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(t);
			asset.name = name;
			return asset;
		}
	}
}
