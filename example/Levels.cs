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
		static Dictionary<string, string> aliases;
		static Dictionary<string, int> sizes;
		static int cell;
		/// <summary>Cameras whose GUI is drawn in a part of the screen: screen x = offset * width
		/// + scale * the x that GUITexture.GetScreenRect gives.</summary>
		public static Dictionary<GameObject, Vector2> viewports = new Dictionary<GameObject, Vector2>();

		public static void Build(int level)
		{
			scripts = new List<MonoBehaviour>();
			placeholders = new Dictionary<string, GameObject>();
			aliases = new Dictionary<string, string>();
			sizes = new Dictionary<string, int>();
			viewports.Clear();
			cell = 0;
			switch (level)
			{
			case 0:
				Scripts(typeof(Starter), typeof(CT_Audio), typeof(fps_ui));
				Helper("Starter.lockSignTitle", typeof(FontSelect_LockSign));
				Helper("Starter.lockSignSign", typeof(FontSelect_LockSign));
				Fill();
				Textured(new[] { "Starter.bannerButtons", "Starter.iconButtons", "Starter.background", "Starter.gray" });
				Parent("Starter.lockSignAll", "Starter.lockSignTitle", "Starter.lockSignSign");
				// The buttons fly in when the splash is gone.
				Inactive("Starter.background", "Starter.gray", "Starter.lockSignAll", "Starter.bannerButtons", "Starter.iconButtons");
				break;
			case 1:
			case 5:
				Lobby();
				break;
			case 2:
				Match();
				break;
			case 3:
				Tutorial();
				break;
			case 4:
				Practice();
				break;
			case 6:
				Scripts(typeof(glasY));
				break;
			default:
				Engine.Print("level " + level + " is not there");
				break;
			}
		}

		/// <summary>The career lobby (level 1) and the help screens (level 5): one scene, which
		/// StartScenes1Starter opens on the lobby or the help as GameData.isHelp says.</summary>
		static void Lobby()
		{
			const string S = "StartScenes1Starter.";
			Scripts(typeof(StartScenes1Starter), typeof(CT_Audio), typeof(UICoin));
			HelpAreas(S);
			Same("UICoin.confirmButton", S + "shopConfirmButton");
			Same("UICoin.waitHintObject", S + "shopAllConfirm");
			Same("UICoin.coinText", S + "coinNum");
			Fill();
			Prefab(S + "list_pre", S + "cost_pre");
			Textured(new[] { S, "UICoin.confirmButton" }, S + "recTime", S + "recSocre", S + "recHrNum", S + "allCoin", S + "allHr",
				S + "allWin", S + "fansLevel", S + "minFans", S + "maxFans", S + "destribeObj", S + "signGui", S + "shopDestribe",
				S + "coinNumUpgradeLevel", S + "cost_pre", S + "coinNum", S + "costSum", S + "signArr", S + "list", S + "helpCamera", S + "main");
			viewports[placeholders[S + "list"]] = new Vector2(0.08f, 0.8f);
			Parent(S + "fansAllBackground", S + "singleFansBackGround", S + "fansSign", S + "recTime", S + "recSocre", S + "recHrNum",
				S + "allCoin", S + "allHr", S + "allWin", S + "fansLevel", S + "minFans", S + "maxFans", S + "progress", S + "gay", S + "youFansCount");
			Parent(S + "ground1", S + "singleChooseBackround", S + "teamTitle", S + "bannerUpgradeButtons", S + "yellowPoints",
				S + "destribeObj", S + "coinNumUpgradeLevel", S + "coinSign");
			Parent(S + "all_confirm", S + "signGui", S + "confirmButton");
			Parent(S + "list", S + "chooseFather", S + "costFather");
			Parent(S + "ground2", S + "singleListBackGround", S + "listSign", S + "list", S + "buttonChooseList", S + "shopDestribe", S + "costSum");
			Parent(S + "shop", S + "buyChoose", S + "buyChoosePic", "UICoin.costNumText");
			Parent("UICoin.confirmButtonBackGround", S + "shopConfirmButton");
			Parent(S + "shopAllConfirm", "UICoin.waitHintDescribe", "UICoin.confirmButtonBackGround");
			HelpPages(S, S + "singleHelpBackGround");
			placeholders[S + "costSum"].guiText.text = "0";
			Inactive(S + "fansAllBackground", S + "ground1", S + "ground2", S + "all_confirm", S + "grayBackGround", S + "shop",
				S + "shopAllConfirm", S + "help", S + "loadingGround", S + "obj_transform");
			// Objects that nothing shows.
			Inactive(S + "tab", S + "listTab", S + "selectTitle", S + "lockBallGrayBackground", S + "bounsBall");
		}

		/// <summary>The match (level 2): the stadium with its scripts, the ball, the fielders and
		/// the ground and fence that the ball and the fielders meet.</summary>
		static void Match()
		{
			Scripts(typeof(CT_Game_Classical), typeof(CT_Balls_Classical), typeof(CT_Camera_Classical), typeof(CT_Fielder_Classical),
				typeof(CT_Hitter_Classical), typeof(CT_Time_Classical), typeof(CT_QTE_Classical), typeof(CT_BallTypeCreate_Classical),
				typeof(CT_Random_Classical), typeof(CT_Score_Classical), typeof(CT_Result_Classical), typeof(CT_Player), typeof(CT_Cloth),
				typeof(CT_Audio), typeof(GUI_Classical), typeof(GUI_Score_Classical), typeof(GUI_Result_Classical), typeof(GUI_Help),
				typeof(GestureChecker), typeof(FingerPath), typeof(fps));
			Stadium(typeof(BallHitGround), typeof(BallHitTrigger), typeof(BallHitCrash), typeof(ColliderWall));
			Helper("GUI_Classical.blackBackground", typeof(BlackBackgroundControler));
			Same("CT_Balls_Classical.gray", "CT_Game_Classical.gray");
			Same("GUI_Classical.BT_pause", "CT_Game_Classical.pauseButton");
			Same("GUI_Classical.helpButton", "CT_Game_Classical.helpButton");
			Same("CT_Score_Classical.temporaryAddScore", "CT_Hitter_Classical.temporaryAddScore");
			Same("GUI_Result_Classical.hidePauseObj", "CT_Game_Classical.pauseButton");
			Same("GUI_Result_Classical.helpObj", "CT_Game_Classical.helpButton");
			HelpAreas("GUI_Help.");
			for (int i = 0; i < 12; i++)
			{
				Helper("GUI_Help.helpList[" + i + "]", typeof(Help_setEnable));
				foreach (string clip in new[] { "appear", "appear1", "end", "end1" })
					placeholders["GUI_Help.helpList[" + i + "]"].animation.SetEndEvent(clip, "setEnable");
			}
			for (int i = 0; i < 3; i++)
			{
				Helper("CT_QTE_Classical.qteBallArray[" + i + "]", typeof(qte_behaviour));
				Helper("CT_QTE_Classical.qteCircleArray[" + i + "]", typeof(qte_behaviour));
				placeholders["CT_QTE_Classical.qteBallArray[" + i + "]"].animation.SetEndEvent("qte_correct_disappear", "disappear");
				placeholders["CT_QTE_Classical.qteBallArray[" + i + "]"].animation.SetEndEvent("qte_error_disappear", "disappear");
				placeholders["CT_QTE_Classical.qteCircleArray[" + i + "]"].animation.SetEndEvent("qte_circle_error_disappear", "disappear");
			}
			Fill();
			Textured(new[] { "GUI_", "CT_QTE_Classical.", "GestureChecker.points", "GestureChecker.pointCircles", "CT_Game_Classical.gray",
				"CT_Game_Classical.pauseButton", "CT_Game_Classical.helpButton", "CT_Balls_Classical.sign", "CT_Balls_Classical.ballTyeSign",
				"CT_Balls_Classical.finger", "CT_Balls_Classical.ballDes", "CT_Score_Classical.", "CT_Hitter_Classical.temporaryAddScore" },
				"GUI_Classical.retry_sign", "GUI_Score_Classical.cpuSign", "GUI_Result_Classical.allCoin", "GUI_Result_Classical.allCoinEasy",
				"GUI_Result_Classical.coinNum", "GUI_Result_Classical.coinNumClone", "GUI_Result_Classical.coinNumEasy",
				"GUI_Result_Classical.coinNumCloneEasy", "GUI_Result_Classical.fansLevel", "GUI_Result_Classical.fansMaxCount",
				"GUI_Result_Classical.fansMinCount", "GUI_Help.signArr", "GUI_Help.helpCamera");
			Gui(scripts.Find(s => s is GUI_Score_Classical).gameObject);
			Field("CT_Balls_Classical.");
			Panels();
		}

		/// <summary>The first-run tutorial (level 3): the match's own parts, driven by
		/// CT_Game_Tutorials in place of a CT_Game, whose Start runs after the hitter's.</summary>
		static void Tutorial()
		{
			Scripts(typeof(CT_Balls_Classical), typeof(CT_Camera_Classical), typeof(CT_Fielder_Classical), typeof(CT_Hitter_Classical),
				typeof(CT_Time_Classical), typeof(CT_Random_Classical), typeof(CT_Score_Classical), typeof(CT_Player), typeof(CT_Cloth),
				typeof(CT_Audio), typeof(GUI_Score_Classical), typeof(GestureChecker), typeof(FingerPath), typeof(CT_Game_Tutorials));
			Stadium(typeof(BallHitGround), null, null, typeof(ColliderWall));
			Same("CT_Score_Classical.temporaryAddScore", "CT_Hitter_Classical.temporaryAddScore");
			Fill();
			Textured(new[] { "CT_Game_Tutorials.", "GestureChecker.points", "GestureChecker.pointCircles", "GUI_Score_Classical.",
				"CT_Balls_Classical.sign", "CT_Balls_Classical.ballTyeSign", "CT_Balls_Classical.finger", "CT_Balls_Classical.ballDes" },
				"CT_Game_Tutorials.state_sign", "CT_Game_Tutorials.sign", "GUI_Score_Classical.cpuSign");
			Gui(scripts.Find(s => s is GUI_Score_Classical).gameObject);
			Field("CT_Balls_Classical.");
			Panels();
			Parent("CT_Game_Tutorials.menuButton", "CT_Game_Tutorials.BT_menu", "CT_Game_Tutorials.sign");
			Inactive("CT_Game_Tutorials.menuButton", "CT_Game_Tutorials.grayBackGround", "CT_Game_Tutorials.state2_finger",
				"CT_Game_Tutorials.gray", "CT_Game_Tutorials.loadingBackground");
		}

		/// <summary>Batting practice (level 4): the pitcher, the batter and the ball, no fielders.</summary>
		static void Practice()
		{
			Scripts(typeof(CT_Game_Practise), typeof(CT_Balls_Practise), typeof(CT_Camera_Practise), typeof(CT_Fielder_Practise),
				typeof(CT_Hitter_Practise), typeof(CT_Score_Practise), typeof(GUI_Score_Practise), typeof(GUI_Controler_practise),
				typeof(GestureChecker), typeof(CT_Random_Classical), typeof(CT_BallTypeCreate_Classical), typeof(CT_Player), typeof(CT_Cloth),
				typeof(CT_Audio), typeof(FingerPath), typeof(fps));
			Stadium(typeof(BallHitGround_Practise), typeof(BallHitTrigger_Practise), typeof(BallHitCrash_Practise), null);
			Helper("GUI_Controler_practise.blackBackground", typeof(BlackBackgroundControler_Practise));
			Same("CT_Balls_Practise.gray", "CT_Game_Practise.gray");
			Fill();
			Gui(scripts.Find(s => s is GUI_Score_Practise).gameObject);
			Textured(new[] { "GUI_", "GestureChecker.points", "GestureChecker.pointCircles", "CT_Game_Practise.gray", "CT_Balls_Practise.sign",
				"CT_Balls_Practise.ballTyeSign", "CT_Balls_Practise.finger", "CT_Balls_Practise.ballDes" }, "GUI_Controler_practise.retry_sign");
			Field("CT_Balls_Practise.");
			PausePanel("GUI_Controler_practise.");
			BallSigns("CT_Balls_Practise.");
			Inactive("CT_Game_Practise.gray");
		}

		/// <summary>The ball and the places it is pitched from and to, the catcher, and the
		/// fielders and runners; in the positions the code measures against.</summary>
		static void Field(string balls)
		{
			Prefab("CT_Fielder_Classical.obj_fielder", "CT_Fielder_Classical.shadowPre", "CT_Hitter_Classical.obj_runner", "CT_Player.shadowPre",
				"CT_Hitter_Classical.shadowPre", "BallHitGround.orgSpark", "BallHitCrash.orgeffect", "BallHitCrash_Practise.orgeffect");
			// Home plate is near the origin and the pitcher at z -15.5; the catcher's catch line lies
			// past the latest swing point and before the strike line at z 4.4.
			Vector3 catcher = new Vector3(0, 0, 2.5f);
			if (placeholders.ContainsKey("CT_Fielder_Classical.obj_fielder"))
			{
				At("CT_Fielder_Classical.obj_catcher", catcher);
				At("CT_Fielder_Classical.startPosition", new Vector3(-0.25f, 0, 0.49f));
				placeholders["CT_Fielder_Classical.obj_fielder"].AddComponent<Collider>();
				foreach (string body in new[] { "CT_Fielder_Classical.obj_fielder", "CT_Hitter_Classical.obj_runner", "CT_Fielder_Classical.exclamatory" })
					placeholders[body].AddComponent<Rigidbody>().useGravity = false;
				Inactive("CT_Fielder_Classical.t", "CT_Fielder_Classical.cube", "CT_Fielder_Classical.handDropPoint");
			}
			At(balls + "startPosition", new Vector3(0.01f, 1.8f, -15));
			At(balls + "middlePosition", new Vector3(0, 0.9f, 0));
			At(balls + "ballQteTransform", new Vector3(0, 1.2f, -1));
			Vector3[] catchOffsets = { new Vector3(-0.0135f, 0.7f, -0.5f), new Vector3(0, 0.13f, -0.35f), new Vector3(0.75f, 0.78f, -0.21f), new Vector3(-0.42f, 0.826f, -0.3f) };
			for (int i = 0; i < 4; i++) At(balls + "endPosition[" + i + "]", catcher + catchOffsets[i]);
			GameObject ball = At(balls + "ball", new Vector3(0, 10, -10));
			ball.transform.parent = scripts.Find(s => s.GetType().Name + "." == balls).transform;
			ball.AddComponent<Rigidbody>().useGravity = false;
			ball.AddComponent<Collider>();
			ball.AddComponent<TrailRenderer>();
			// The gesture points are touched as large as the art drew them; their widened hit areas
			// rely on that. They are centred on these, in screen units.
			Sized(40, 40, "GestureChecker.points");
			At("GestureChecker.offence", new Vector3(0.6f, 0.45f, 0));
			At("GestureChecker.deffence", new Vector3(0.5f, 0.45f, 0));
		}

		/// <summary>The help pages' twelve swipe areas, made first so that they lie on the screen
		/// through the help camera.</summary>
		static void HelpAreas(string script)
		{
			for (int i = 0; i < 12; i++) Placeholder(script + "helpBackGround[" + i + "]");
		}

		/// <summary>The help panel with its tabs, dots, texts and pages; its camera draws the swipe
		/// areas over part of the screen.</summary>
		static void HelpPages(string script, params string[] more)
		{
			Parent(script + "helpCamera", script + "helpBackGround");
			Parent(script + "help", script + "hitType_tab", script + "pitchType_tab", script + "tipsType_tab", script + "redSign", script + "signArr",
				script + "helpList", script + "helpCamera", script + "helpFacher");
			Parent(script + "help", more);
			viewports[placeholders[script + "helpCamera"]] = new Vector2(0.1375f, 1.25f);
		}

		/// <summary>The match's panels, hidden until the scripts show them.</summary>
		static void Panels()
		{
			const string H = "GUI_Help.", R = "GUI_Result_Classical.", C = "GUI_Score_Classical.";
			PausePanel("GUI_Classical.");
			BallSigns("CT_Balls_Classical.");
			if (placeholders.ContainsKey(H + "help")) HelpPages(H, H + "back", H + "teamTitle", H + "buttonList");
			Parent(R + "allBackground", R + "above", R + "Result", R + "bollon", R + "coinNum", R + "coinNumClone", R + "baseMoney", R + "bouns",
				R + "winMoney", R + "addMoney", R + "allCoin", R + "star", R + "fansProgressBar", R + "fansProgressGay", R + "fansMinCount",
				R + "fansMaxCount", R + "fansLevel", R + "youFansCount", R + "coin", R + "pauses", R + "PausesArea");
			Parent(R + "allBackground_easy", R + "aboveEasy", R + "ResultEasy", R + "bollonEasy", R + "coinNumEasy", R + "coinNumCloneEasy",
				R + "baseMoneyEasy", R + "bounsEasy", R + "winMoneyEasy", R + "addMoneyEasy", R + "allCoinEasy", R + "coinEasy", R + "pausesEasy", R + "PausesAreaEasy");
			Parent(R + "rateAllBackground", R + "rateYes", R + "rateNO", R + "sign");
			Parent(C + "everyInnerBackground", C + "everyInnerUp", C + "everyInnerRight", C + "score", C + "hr", C + "inner_obj", C + "BT_Go");
			Parent(C + "cpuLoseAllBackGround", C + "cpuSign", C + "comfirm");
			Inactive(H + "help", R + "allBackground", R + "allBackground_easy", R + "allScoreBackground", R + "rateAllBackground", R + "loadingGround",
				C + "everyInnerBackground", C + "cpuLoseAllBackGround", C + "gray", C + "obj_change", C + "changePlayerObj", C + "baseNum",
				C + "baseSign", C + "scoreShowOldScore", C + "maohao", "CT_Score_Classical.extraHitChance",
				"CT_Game_Classical.gray", "CT_QTE_Classical.qteSignGui", "CT_QTE_Classical.gray",
				"CT_Hitter_Classical.temporaryAddScore", "CT_Game_Classical.t");
		}

		/// <summary>The pause menu and the retry prompt, hidden until paused.</summary>
		static void PausePanel(string gui)
		{
			Parent(gui + "pauseButtons", gui + "BT_pauses", gui + "AREA_pauses");
			Parent(gui + "retryButtons", gui + "BT_retry", gui + "AREA_retry", gui + "retry_sign");
			Inactive(gui + "pauseButtons", gui + "retryButtons", gui + "menuButtons", gui + "blackBackground", gui + "loadingGround");
		}

		/// <summary>The pitch's description and the first-showing hint, hidden until a pitch.</summary>
		static void BallSigns(string balls)
		{
			Parent(balls + "ballDes", balls + "ballDes_var", balls + "ballDes_vel1", balls + "ballDes_vel2", balls + "ballDes_vel3", balls + "ballDes_unit");
			Inactive(balls + "ballDes", balls + "finger", balls + "sign", balls + "ballTyeSign");
		}

		/// <summary>The playing surface from just past home plate to beyond the fence, the fence
		/// (fair territory reaches 68 m down each line and 84.5 m in centre field), the home-run
		/// zone behind it and a crash target up in the stands.</summary>
		static void Stadium(Type ground, Type homeRun, Type crash, Type wall)
		{
			Box(ground, new Vector3(0, -5, -66), new Vector3(300, 10, 130), 0, false);
			ground.GetField("hitResult").SetValue(scripts[scripts.Count - 1], BallHitResult.hit);
			Vector3[] centres = { new Vector3(0, 35, -99.5f), new Vector3(64.85f, 35, -52.85f), new Vector3(-64.85f, 35, -52.85f) };
			Vector3[] sizes = { new Vector3(30, 90, 30), new Vector3(120, 90, 30), new Vector3(120, 90, 30) };
			float[] turns = { 0, -45, 45 };
			for (int i = 0; i < 3; i++)
			{
				if (homeRun != null)
				{
					Box(homeRun, centres[i], sizes[i], turns[i], true);
					homeRun.GetField("hitResult").SetValue(scripts[scripts.Count - 1], BallHitResult.HR);
				}
				if (wall != null) Box(wall, centres[i], sizes[i], turns[i], true);
			}
			if (crash == null) return;
			Box(crash, new Vector3(0, 45, -125), new Vector3(10, 10, 10), 0, true);
			crash.GetField("hitResult").SetValue(scripts[scripts.Count - 1], BallHitResult.crash);
		}

		static GameObject Box(Type script, Vector3 centre, Vector3 size, float turn, bool trigger)
		{
			GameObject o = new GameObject(script.Name);
			scripts.Add((MonoBehaviour)o.AddComponent(script));
			o.transform.position = centre;
			o.transform.rotation = Quaternion.Euler(0, turn, 0);
			o.transform.localScale = size;
			o.AddComponent<Collider>().isTrigger = trigger;
			return o;
		}

		static GameObject At(string name, Vector3 position)
		{
			GameObject o = placeholders[name];
			o.transform.position = position;
			return o;
		}

		static void Scripts(params Type[] types)
		{
			foreach (Type t in types) scripts.Add((MonoBehaviour)Cell(new GameObject(t.Name)).AddComponent(t));
		}

		/// <summary>A script that the scene carried on one of the placeholders.</summary>
		static void Helper(string placeholder, Type type)
		{
			scripts.Add((MonoBehaviour)Placeholder(placeholder).AddComponent(type));
		}

		/// <summary>Two fields that the scene pointed at one object.</summary>
		static void Same(string alias, string name) { aliases[alias] = name; }

		/// <summary>The placeholders named so, or so with an index, as in an array field.</summary>
		static IEnumerable<GameObject> Named(string name)
		{
			foreach (KeyValuePair<string, GameObject> p in placeholders)
				if (p.Key == name || p.Key.StartsWith(name + "[")) yield return p.Value;
		}

		static void Parent(string parent, params string[] children)
		{
			GameObject p;
			if (!placeholders.TryGetValue(parent, out p)) return;
			foreach (string c in children)
				foreach (GameObject o in Named(c)) o.transform.parent = p.transform;
		}

		static void Inactive(params string[] names)
		{
			foreach (string n in names)
				foreach (GameObject o in Named(n)) o.SetActiveRecursively(false);
		}

		/// <summary>Objects that the scripts only copy: assets outside the scene.</summary>
		static void Prefab(params string[] names)
		{
			foreach (string n in names)
				if (placeholders.ContainsKey(n)) Engine.Prefab(placeholders[n]);
		}

		/// <summary>The placeholders whose names start so, but for those named in except, are GUI
		/// textures on the screen.</summary>
		static void Textured(string[] prefixes, params string[] except)
		{
			List<GameObject> texts = new List<GameObject>();
			foreach (string e in except) texts.AddRange(Named(e));
			foreach (KeyValuePair<string, GameObject> p in placeholders)
				if (Array.Exists(prefixes, p.Key.StartsWith) && !texts.Contains(p.Value)) Gui(p.Value);
		}

		static void Sized(float width, float height, params string[] names)
		{
			foreach (string n in names)
				foreach (GameObject o in Named(n)) o.guiTexture.pixelInset = new Rect(-width / 2, -height / 2, width, height);
		}

		static GUITexture Gui(GameObject o)
		{
			GUITexture t = o.GetComponent<GUITexture>() ?? o.AddComponent<GUITexture>();
			t.pixelInset = new Rect(-CELL_W / 2, -CELL_H / 2, CELL_W, CELL_H);
			return t;
		}

		static GameObject Placeholder(string name)
		{
			string target;
			if (aliases.TryGetValue(name, out target)) name = target;
			GameObject o;
			if (placeholders.TryGetValue(name, out o)) return o;
			o = Cell(new GameObject(name));
			placeholders[name] = o;
			return o;
		}

		/// <summary>Places an object in the next free cell of the screen.</summary>
		static GameObject Cell(GameObject o)
		{
			int columns = (int)(480 / CELL_W);
			int x = cell % columns, y = cell / columns;
			cell++;
			o.transform.position = new Vector3((x + 0.5f) * CELL_W / 480, 1 - (y + 0.5f) * CELL_H / 320, 0);
			o.transform.localScale = Vector3.zero;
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
			if (t == typeof(GUITexture)) return Gui(Placeholder(name));
			if (typeof(Component).IsAssignableFrom(t))
			{
				GameObject o = Placeholder(name);
				return o.GetComponent(t) ?? o.AddComponent(t);
			}
			UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(t);
			asset.name = name;
			return asset;
		}

		/// <summary>Where an object's GUI rect lies on the screen, through its camera's part of it.</summary>
		public static Rect OnScreen(GameObject o, Rect r)
		{
			for (Transform t = o.transform; t != null; t = t.parent)
			{
				Vector2 v;
				if (viewports.TryGetValue(t.gameObject, out v))
					return new Rect(v.x * Screen.width + v.y * r.x, r.y, v.y * r.width, r.height);
			}
			return r;
		}
	}
}
