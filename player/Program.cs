// The start: a console host that does the engine's part for the game's scripts and no more. It sets the
// data folders, starts the game server stand-in and points the game's server names at it, builds what the
// first scene's file would hold, loads the scene and runs frames while the engine stand-in prints the
// game's log. When the game loads a scene, the scene's main class (as CSceneList names it) is built with
// the components its code takes from its own object, and every empty serialized field that holds an engine
// or UI object (or one of the game's own scene scripts, a few levels deep) gets a blank placeholder of its
// type, carrying the components that the code takes from it; a field typed as the scene's main class points at
// it, and arrays and lists are empty, as the engine's serialization gives for missing content. --click taps a
// button at a given frame: the button object's OnClick runs its UIButton's onClick, which points at the scene
// script that has the handler, as NGUI does for a user's tap. --type gives the text a user types on the on-screen
// keyboard.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Program
{
	static readonly BindingFlags kFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
	/** How deep components added for a scene's code are themselves given what their code takes (a blank tree stays finite). */
	const int kTakenDepth = 3;
	/** The current scene's main object (the clicks of --click go to it and the objects under it). */
	static GameObject s_SceneMain;
	/** The scene asked for with --scene (or Title), and the frame it was first loaded at (-1 until then). */
	static string s_Target;
	static int s_TargetFrame = -1;
	/** How many frames the start may take to reach the scene asked for. */
	const int kPathFrames = 6000;
	/** The current scene's name and the frame it was loaded at (the default run's taps count from it). */
	static string s_SceneName;
	static int s_SceneFrame;
	/** Set once the first scene is loaded. */
	static bool s_bStarted;
	static readonly Dictionary<Type, Dictionary<string, List<Type>>> s_Taken = new Dictionary<Type, Dictionary<string, List<Type>>>();

	static int Main(string[] args)
	{
		string scene = "Title";
		int frames = 2400;
		List<KeyValuePair<int, string>> clicks = new List<KeyValuePair<int, string>>();
		List<KeyValuePair<int, string>> webTaps = new List<KeyValuePair<int, string>>();
		string root = Path.Combine(Path.GetTempPath(), "game-player");
		StandInHost.PersistentDataPath = Path.Combine(root, "persistent");
		for (int i = 0; i < args.Length; i++)
		{
			string[] click = ((args[i] == "--click" || args[i] == "--web") && i + 1 < args.Length) ? args[i + 1].Split('@') : null;
			int at;
			if (args[i] == "--scene" && i + 1 < args.Length) scene = args[++i];
			else if (args[i] == "--frames" && i + 1 < args.Length) frames = int.Parse(args[++i]);
			else if (args[i] == "--type" && i + 1 < args.Length) StandInHost.Typing.Enqueue(args[++i]);
			else if (click != null && click.Length == 2 && int.TryParse(click[1], out at)) { (args[i] == "--web" ? webTaps : clicks).Add(new KeyValuePair<int, string>(at, click[0])); i++; }
			else { Console.Error.WriteLine("usage: player [--scene NAME] [--frames N] [--click METHOD[:BUTTON]@FRAME ...] [--web MESSAGE@FRAME ...] [--type TEXT ...]"); return 2; }
		}
		// A game scene (one that CSceneList names) other than Title is reached as a user reaches it, so that it has the
		// login, the player's data and the resident tables: the start runs Title -> ... -> Home and Home changes to it
		// through CSceneManager, as a menu button would (unless the start path passes through it first). --frames and
		// --click count from the frame that scene is loaded at. A tool scene (no CSceneList entry) is loaded directly.
		string target = scene;
		int targetID = Array.FindIndex(CSceneList.m_SceneInfo, info => info.m_sceneName == scene);
		bool viaStart = targetID >= 0 && targetID != (int)CSceneList.eSCENE.eTITLE;
		if (viaStart) scene = CSceneList.m_SceneInfo[(int)CSceneList.eSCENE.eTITLE].m_sceneName;
		// The server stand-in starts empty each run, so a start from Title starts with an empty data folder too: a
		// first start. A tool scene keeps the folder (its files are the user's).
		if (scene == "Title" && Directory.Exists(root)) Directory.Delete(root, true);
		s_Target = target;
		// The title screen waits for taps on its screen button (the first starts the logo, the second goes on) and, on a
		// first start, for the terms window's "Yes", then for a player name: a tap on the name field opens the keyboard,
		// the name is typed (before the texts of --type, which are for the scene asked for), the panel's OK button
		// closes it. Each popup shown on the way is answered Yes/OK (answer).
		// On the first start's idol pick the idol shown first (the first new idol) is taken with the Enter button, a
		// while after the scene loads (scene, frames after its load, tap).
		bool answer = viaStart || (clicks.Count == 0 && scene == "Title");
		List<KeyValuePair<int, string>> path = new List<KeyValuePair<int, string>>();
		List<KeyValuePair<string, KeyValuePair<int, string>>> sceneTaps = new List<KeyValuePair<string, KeyValuePair<int, string>>>();
		if (answer)
		{
			sceneTaps.Add(new KeyValuePair<string, KeyValuePair<int, string>>("AddIdolSelect", new KeyValuePair<int, string>(300, "OnEnterButtonClick")));
			path.Add(new KeyValuePair<int, string>(300, "OnScreenClick"));
			path.Add(new KeyValuePair<int, string>(420, "OnScreenClick"));
			path.Add(new KeyValuePair<int, string>(540, "OnTermsButton:Yes"));
			path.Add(new KeyValuePair<int, string>(660, "OnNameInputClick"));
			path.Add(new KeyValuePair<int, string>(720, "OnInputWinButtonClick"));
			if (StandInHost.Typing.Count == 0 || viaStart) StandInHost.Typing = new Queue<string>(new string[] { "Player" }.Concat(StandInHost.Typing));
		}

		StandInHost.TemporaryCachePath = Path.Combine(root, "cache");
		Directory.CreateDirectory(StandInHost.PersistentDataPath);
		Directory.CreateDirectory(StandInHost.TemporaryCachePath);

		GameServer.Server server = GameServer.Server.Start();
		StandInHost.HostMap["*"] = "127.0.0.1:" + server.Port;
		Console.WriteLine("[player] game server stand-in at " + server.BaseUrl + ", data in " + root + ", resources in " + StandInHost.ResourcesPath);

		BuildPrefabs();
		StandInHost.SceneLoader = LoadScene;
		Application.LoadLevel(scene);
		for (int frame = 1; !StandInHost.QuitRequested; frame++)
		{
			if (s_TargetFrame >= 0 ? frame > (viaStart ? s_TargetFrame : 0) + frames : frame > kPathFrames) break;
			foreach (KeyValuePair<int, string> click in path)
				if (click.Key == frame && s_SceneMain != null) Click(frame, click.Value);
			foreach (KeyValuePair<int, string> click in clicks)
				if (s_TargetFrame >= 0 && click.Key + (viaStart ? s_TargetFrame : 0) == frame && s_SceneMain != null) Click(frame, click.Value);
			// --web: a tap in the page a shown web view holds, which the page hands to the game as its message.
			foreach (KeyValuePair<int, string> tap in webTaps)
				if (s_TargetFrame >= 0 && tap.Key + (viaStart ? s_TargetFrame : 0) == frame)
					foreach (WebViewObject web in UnityEngine.Object.FindObjectsOfType<WebViewObject>())
						if (web.visibility) { Console.WriteLine("[player] frame " + frame + ": web page of " + web.url + " sends " + tap.Value); web.CallFromJS(tap.Value); }
			if (viaStart && s_TargetFrame < 0 && s_SceneName == "Home" && frame == s_SceneFrame + 300)
			{
				Console.WriteLine("[player] frame " + frame + ": Home changes to " + target + " through CSceneManager");
				CMonoSingleton<CSceneManager>.Instance.ChangeScene(targetID);
			}
			// A scene started with --scene answers its own popups no more once it is reached.
			answer = answer && !(viaStart && s_TargetFrame >= 0);
			foreach (KeyValuePair<string, KeyValuePair<int, string>> tap in sceneTaps)
				if (tap.Key == s_SceneName && frame == s_SceneFrame + tap.Value.Key && s_SceneMain != null) Click(frame, tap.Value.Value);
			// A popup shown (its "in" animation over, no button pushed yet) gets its Yes or OK button tapped; the scene
			// names these buttons YesButton and OKButton, which CPopup.ButtonClick tells apart.
			if (answer)
				foreach (CPopup popup in UnityEngine.Object.FindObjectsOfType<CPopup>())
					if (popup.m_bVisible && popup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NONE && popup.IsPlayingAnimation())
					{
						GameObject button = popup.m_YesButton != null && popup.m_YesButton.activeSelf ? popup.m_YesButton : popup.m_OKButton;
						if (button == null) continue;
						button.name = button == popup.m_YesButton ? "YesButton" : "OKButton";
						Console.WriteLine("[player] frame " + frame + ": " + button.name + " of " + popup.name);
						Tap(popup, "ButtonClick", button);
					}
			StandInHost.Step();
			System.Threading.Thread.Sleep(1);
		}

		if (s_TargetFrame < 0) Console.WriteLine("[player] scene " + target + " not reached in " + kPathFrames + " frames");
		Console.WriteLine("[player] stopped after " + Time.frameCount + " frames in scene " + Application.loadedLevelName);
		Console.WriteLine("[player] server calls: " + string.Join(", ", server.Calls.ToArray()));
		List<string> tables = new List<string>();
		CTableManager tableManager = UnityEngine.Object.FindObjectOfType<CTableManager>();
		if (tableManager != null)
			foreach (FieldInfo f in typeof(CTableManager).GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (f.GetValue(tableManager) != null) tables.Add(f.FieldType.Name);
		Console.WriteLine("[player] tables loaded: " + string.Join(", ", tables.ToArray()));
		server.Stop();
		return 0;
	}

	/** A tap on METHOD or METHOD:BUTTON: the button (named BUTTON, else METHOD) of the first active script of the scene
	 *  that has the method; the button is passed to a handler that takes one. */
	static void Click(int frame, string what)
	{
		string[] call = what.Split(':');
		MonoBehaviour handler = Array.Find(s_SceneMain.GetComponentsInChildren<MonoBehaviour>(), mb => FindMethod(mb.GetType(), call[0]));
		Console.WriteLine("[player] frame " + frame + ": " + what + " on " + (handler != null ? handler.GetType().Name : "(nothing)"));
		if (handler == null) return;
		Transform button = handler.transform.Find(call[call.Length - 1]);
		// A button of that name made for another handler (area "0" and stage "0") is not this one.
		UIButton made = button != null ? button.GetComponent<UIButton>() : null;
		if (made != null && made.onClick.Count > 0 && made.onClick[0].methodName != call[0]) button = null;
		Tap(handler, call[0], button != null ? button.gameObject : Child(handler.gameObject, call[call.Length - 1]));
	}

	// ---- what the first scene's file names ----

	/** The prefabs that the game loads by Resources path, held under an inactive object so that they are not in the scene. */
	static void BuildPrefabs()
	{
		GameObject store = new GameObject("(prefabs)");
		store.SetActive(false);
		UnityEngine.Object.DontDestroyOnLoad(store);

		GameObject loader = Child(store, "HTLoadResourceManager");
		loader.AddComponent<CHTLoadResourceManager>();
		StandInHost.Prefabs["HTAssets/HTLoadResourceManager"] = loader;

		GameObject dontDestroy = Child(store, "DontDestroyManager");
		dontDestroy.AddComponent<WWWTimer>();
		Child(dontDestroy, "Adjust").AddComponent<com.adjust.sdk.Adjust>();
		CResourceManager resource = Child(dontDestroy, "ResourceManager").AddComponent<CResourceManager>();
		resource.m_InitListPath = "Data/FileList/initlist";
		GameObject sound = Child(dontDestroy, "SoundManager");
		Child(sound, "CRIWARE").AddComponent<CriAtom>();
		Child(sound, "Sound");
		FillPlaceholders(sound, sound.AddComponent<CSoundManager>());
		GameObject mask = Child(dontDestroy, "ControlMask");
		Child(mask, "MaskObj").AddComponent<BoxCollider2D>();
		mask.AddComponent<CControlMask>().m_MaskObject = mask;
		foreach (Type type in new Type[] { typeof(CTableManager), typeof(CNetworkManager), typeof(CNetworkErrorManager), typeof(CDownloadManagerMonitor), typeof(CNoticeWindowManager), typeof(CTipsManager), typeof(CActorManager), typeof(CTutorialMain), typeof(CCoordinateCardResourceManager) })
		{
			GameObject go = Child(dontDestroy, type.Name);
			FillPlaceholders(go, go.AddComponent(type));
		}
		StandInHost.Prefabs["HTAssets/Manager/DontDestroyManager"] = dontDestroy;

		// The art that the first start's idol pick loads (Data/FileList/filelist_2, 13 and 1), blank: an idol's
		// thumbnail atlas (its sprites named, without pixels), the rotating background and an idol's model (its animator).
		UIAtlas thumbs = Child(store, "so_att_add_thumb_001").AddComponent<UIAtlas>();
		for (int i = 0; i < 16; i++) thumbs.spriteList.Add(new UISpriteData { name = "thumb_" + i });
		StandInHost.Prefabs["Data/2D/so_att_add_thumb_001"] = thumbs.gameObject;
		StandInHost.Prefabs["Data/3D/bg/bg_rotate_common"] = Child(store, "bg_rotate_common");
		for (int i = 1; i <= 3; i++) StandInHost.Prefabs["Data/3D/chara/chara_model_00" + i] = Child(store, "chara_model_00" + i).AddComponent<Animator>().gameObject;
		foreach (string prefab in kLivePrefabs)
			StandInHost.Prefabs[prefab.Split(';')[0]] = Hold(Child(store, Path.GetFileName(prefab.Split(';')[0])), prefab);
		// The tap note's parts each sit on their own panel (CModeBase orders their depths); its judge sprite's atlas holds
		// the judgement sprites' names.
		GameObject tap = (GameObject)StandInHost.Prefabs["Note/note_tap"];
		foreach (Transform part in tap.transform) part.gameObject.AddComponent<UIPanel>();
		UISprite judge = tap.transform.Find("Judge").GetComponent<UISprite>();
		judge.atlas = Child(store, "JudgeAtlas").AddComponent<UIAtlas>();
		foreach (string name in new string[] { "miss", "good", "great", "perfect" }) judge.atlas.spriteList.Add(new UISpriteData { name = name });
	}

	/** The Title scene's own objects: the managers under "HTManager" (kept across scenes) and the BaseInitializer. */
	static void BuildTitleObjects()
	{
		if (GameObject.Find("HTManager") == null)
		{
			GameObject manager = new GameObject("HTManager");
			manager.SetActive(false);
			foreach (Type type in new Type[] { typeof(ConfigManager), typeof(CHTInstanceManager), typeof(CHTMonoBehaviourInstanceManager) })
			{
				Component c = Child(manager, type.Name).AddComponent(type);
				FieldInfo keep = FindField(type, "m_dontDestroyFlag");
				if (keep != null) keep.SetValue(c, true);
			}
			manager.SetActive(true);
		}
		// The DontDestroyManager (ControlMask and the other managers) is there before the scene's scripts wake.
		new GameObject("BaseInitializer").AddComponent<BaseInitializer>().CreateDontDestroyManager();
	}

	// ---- scenes ----

	static void LoadScene(string name)
	{
		string className = null;
		foreach (CSceneList.stSceneInfo info in CSceneList.m_SceneInfo)
			if (info.m_sceneName == name) className = info.m_className;
		Type main = FindGameType(className ?? name);
		Console.WriteLine("[player] scene " + name + " -> " + (main != null ? main.Name : "(no main class)"));
		// The managers come with Title, the first scene; a start in another scene gets them too.
		if (name == CSceneList.m_SceneInfo[(int)CSceneList.eSCENE.eTITLE].m_sceneName || !s_bStarted) BuildTitleObjects();
		s_bStarted = true;
		if (main == null || !typeof(Component).IsAssignableFrom(main)) return;

		GameObject go = new GameObject(main.Name);
		s_SceneMain = go;
		s_SceneName = name;
		s_SceneFrame = Time.frameCount;
		if (name == s_Target && s_TargetFrame < 0) s_TargetFrame = Time.frameCount;
		go.SetActive(false);
		Component scene = go.AddComponent(main);
		FillPlaceholders(go, scene);
		// The common UI (status bar, menu, back button) that the scene's scripts use is part of the scene, filled as its main class.
		foreach (Type common in new Type[] { typeof(CCommonStatus), typeof(CCommonMenu), typeof(CBackButtonView) })
			if (Array.Exists(go.GetComponentsInChildren<MonoBehaviour>(true), mb => TakenComponents(mb.GetType()).ContainsKey("Instance:" + common.FullName))
				&& go.GetComponentInChildren(common, true) == null && UnityEngine.Object.FindObjectOfType(common) == null)
			{
				GameObject ui = new GameObject(common.Name);
				ui.SetActive(false);
				FillPlaceholders(ui, ui.AddComponent(common));
				ui.SetActive(true);
			}
		// The idol pick's icon list holds a thumbnail (named by the idol's master id) for each idol, its left half turns
		// the three classes of the picked idol, each on a spot under the turning root, and its right half shows the
		// idol's blood type, birthday and favourite things on three labels.
		CAddIdolSelect addIdol = scene as CAddIdolSelect;
		if (addIdol != null)
		{
			for (int id = 1; id <= 13; id++)
			{
				GameObject icon = Child(addIdol.m_IconList, id.ToString());
				icon.AddComponent<BoxCollider2D>();
				Child(icon, "Thumbnail").AddComponent<UISprite>();
			}
			for (int i = 0; i < 3; i++) addIdol.m_AddIdolSelectLeft.m_CharaLoc.Add(Child(addIdol.m_AddIdolSelectLeft.m_CharaRotRoot, "CharaRot_Loc_" + i));
			addIdol.m_AddIdolSelectRight.m_StatusStar = new UILabel[3];
			for (int i = 0; i < 3; i++) addIdol.m_AddIdolSelectRight.m_StatusStar[i] = Child(addIdol.m_AddIdolSelectRight.gameObject, "Status" + i).AddComponent<UILabel>();
		}
		// A coordinate card window's card (which it clones for each set) is a coordinate card.
		foreach (CCostumeNewCodeCardWindow cards in go.GetComponentsInChildren<CCostumeNewCodeCardWindow>(true))
			FillPlaceholders(cards.m_CardBase, cards.m_CardBase.AddComponent<CCostumeNewCodeCard>());
		// The live's HUD: each root that CMusicMainReboot hands to its parts holds the named parts that their Setup looks up.
		CMusicMainReboot live = scene as CMusicMainReboot;
		if (live != null)
			foreach (string hud in kLiveHud)
				Hold((GameObject)FindField(typeof(CMusicMainReboot), hud.Split(';')[0]).GetValue(live), hud);
		// An information banner holds its scroll view with the banners' grid, and the grid of page lamps.
		foreach (CInformation info in go.GetComponentsInChildren<CInformation>(true))
		{
			GameObject view = Child(info.gameObject, "Scroll View");
			view.AddComponent<UIScrollView>();
			Child(view, "Grid").AddComponent<UICenterOnChild>();
			Child(info.gameObject, "LampGrid");
		}
		go.SetActive(true);
	}

	/** Gives an object the parts that SPEC names after its first ';': NAME is a sprite child, NAME:TYPE a child with another
	 *  component, A/B a child of a child, :TYPE a component of the object itself; the object gets an Animator. */
	static GameObject Hold(GameObject root, string spec)
	{
		if (root.GetComponent<Animator>() == null) root.AddComponent<Animator>();
		string[] parts = spec.Split(';');
		for (int i = 1; i < parts.Length; i++)
		{
			string[] part = parts[i].Split(':');
			GameObject at = root;
			foreach (string step in part[0].Split('/'))
			{
				Transform found = step.Length > 0 ? at.transform.Find(step) : at.transform;
				at = found != null ? found.gameObject : Child(at, step);
			}
			Type type = part.Length > 1 ? FindGameType(part[1]) ?? typeof(Animator).Assembly.GetType("UnityEngine." + part[1]) : typeof(UISprite);
			if (at.GetComponent(type) == null) FillPlaceholders(at, at.AddComponent(type));
		}
		return root;
	}

	/** The live's prefabs that it loads from Resources by path, blank but for the parts that their users look up: the tap
	 *  note (Data/FileList/filelist_7, the parts CNoteButtonBase and CNoteTap look up), the skill button effects
	 *  (filelist_4) and the cheer prefabs. */
	static readonly string[] kLivePrefabs = {
		"Note/note_tap;HitObj;CircleObj:Animator;BackIcon;Button:BoxCollider2D;Button:UIEventTrigger;Judge",
		"Data/3D/effect/effect_skill_special", "Data/3D/effect/effect_skill_friend", "Data/3D/effect/effect_skill_marker",
		"Fixed/Prefab/Cheer/CheckPoint;:CMusicAnimationEvent;Star;NonActive;Box",
		"Fixed/Prefab/Cheer/ItemButton;Item;Back;Limit:UILabel;StaminaHeal;Button:UIButton",
		"Fixed/Prefab/Cheer/ChangeStamina;:UILabel",
		"Fixed/Prefab/Cheer/FlyingItemCurve;:CFlyingItemCurve",
		"Fixed/Prefab/Cheer/FlyingItemRoll;:CFlyingItemRoll",
	};

	static readonly string[] kLiveHud = {
		"m_ComboRoot;One;Two;Three;Four;ComboEff;skill_effect",
		"m_ScoreRoot;one;two;three;four;five;six;seven;eight;nine;ten",
		"m_GaugeRoot;:UIProgressBar;Gauge_Main;Gauge_MainWhite;Gauge_Effect;Thumb;Thumb/Lv:UILabel;Level1;Level2;Level3;Level4",
		"m_PauseRoot;Popup/Window:CPopup;CountDown/Anim:Animator;:BoxCollider2D",
		"m_SpecialRoot;Mark;numIn_1;numIn_2;numOut_1;numOut_2;Button:UIButton", "m_FriendRoot;Mark;numIn_1;numIn_2;numOut_1;numOut_2;Button:UIButton",
		"m_SkillNameRoot;name_bg;star_01;star_02;star_03;star_04;Name:UILabel", "m_LiveClearRoot",
		"m_LiveFailRoot;Popup:CPopup;CountDown:Animator",
		"m_ScoreCalcRoot;:CMusicAnimationEvent;AddPlayerScore:UILabel;TotalPoint:UILabel;IdolPanel/IdolSprite:UITexture"
			+ ";ScoreRoot/TermPoint_1 (0):UILabel;ScoreRoot/TermPoint_1 (1):UILabel;ScoreRoot/TermPoint_1 (2):UILabel"
			+ ";ScoreRoot/TermPoint_2 (0):UILabel;ScoreRoot/TermPoint_2 (1):UILabel;ScoreRoot/TermPoint_2 (2):UILabel"
			+ ";ScoreRoot/TermPoint_3 (0):UILabel;ScoreRoot/TermPoint_3 (1):UILabel;ScoreRoot/TermPoint_3 (2):UILabel"
			+ ";CharismaScoreRoot/EffectScore (0):UILabel;CharismaScoreRoot/EffectScore (1):UILabel;CharismaScoreRoot/EffectScore (2):UILabel"
			+ ";DressSkillRoot/DressSkill (0):Transform;DressSkillRoot/DressSkill (1):Transform;DressSkillRoot/DressSkill (2):Transform"
			+ ";DressSkillRoot/DressSkill (3):Transform;DressSkillRoot/DressSkill (4):Transform;DressSkillRoot/DressSkill (5):Transform",
		"m_TimeLineRoot;Back;Marker;Marker/:TweenPosition",
		"m_TermInfoRoot;String/Num_One;String/Num_Ten",
		"m_PlayerGaugeRoot;:UIProgressBar;Label:UILabel;ChangeStaminaRoot:Transform",
		"m_VoltageGaugeRoot;:UIProgressBar;:TweenProgressValue",
		"m_IdolSkillRoot;Label",
		"m_SkipButtonRoot;SkipButton:UIButton", "m_NoteRoot",
	};

	static Type FindGameType(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		return typeof(CSceneList).Assembly.GetType(name);
	}

	/** The component types that a class's code takes with GetComponent<T>() or GetComponentInChildren<T>() (the scene holds
	 *  them on the object itself) from its own object (key ""), and from the
	 *  object held in each of its fields (key: the field's name), read from the calls in its compiled code; and each
	 *  T whose CMonoSingleton<T> it calls (key: "Instance:" and T's full name). */
	static Dictionary<string, List<Type>> TakenComponents(Type main)
	{
		Dictionary<string, List<Type>> found;
		if (s_Taken.TryGetValue(main, out found)) return found;
		s_Taken[main] = found = new Dictionary<string, List<Type>>();
		for (Type t = main; t != null && t.Assembly == main.Assembly; t = t.BaseType)
		{
			List<MethodBase> methods = new List<MethodBase>();
			methods.AddRange(t.GetMethods(kFields | BindingFlags.Static));
			foreach (Type nested in t.GetNestedTypes(BindingFlags.NonPublic))
				if (nested.Name.Contains("<")) methods.AddRange(nested.GetMethods(kFields));
			foreach (MethodBase m in methods)
			{
				MethodBody body = null;
				try { body = m.GetMethodBody(); } catch (Exception) { }
				if (body == null) continue;
				byte[] il = body.GetILAsByteArray();
				for (int i = 1; i + 4 < il.Length; i++)
				{
					if (il[i] != 0x28 && il[i] != 0x6F) continue;
					MethodInfo callee = Resolve(m.Module, il, i + 1) as MethodInfo;
					Type single = callee == null ? null : callee.DeclaringType;
					if (single != null && single.IsConstructedGenericType && single.GetGenericTypeDefinition() == typeof(CMonoSingleton<>)) found["Instance:" + single.GetGenericArguments()[0].FullName] = null;
					string holder = Receiver(il, i, m.Module);
					if (holder == null || callee == null || (callee.Name != "GetComponent" && callee.Name != "GetComponentInChildren") || !callee.IsGenericMethod) continue;
					Type want = callee.GetGenericArguments()[0];
					if (!typeof(Component).IsAssignableFrom(want) || want.IsAbstract) continue;
					List<Type> list;
					if (!found.TryGetValue(holder, out list)) found[holder] = list = new List<Type>();
					if (!list.Contains(want)) list.Add(want);
				}
			}
		}
		return found;
	}

	/** Whose object the call at il[i] works on: "" for this (ldarg.0, this.gameObject, a coroutine's or lambda's
	 *  captured this), a field's name for this.field and this.field.gameObject, null for anything else. */
	static string Receiver(byte[] il, int i, Module module)
	{
		if (il[i - 1] == 0x02) return "";
		if (i >= 6 && (il[i - 5] == 0x28 || il[i - 5] == 0x6F))
		{
			MethodBase getter = Resolve(module, il, i - 4);
			if (getter == null || getter.Name != "get_gameObject") return null;
			if (il[i - 6] == 0x02) return "";
			i -= 5;
		}
		if (i < 6 || il[i - 5] != 0x7B) return null;
		string field = FieldName(module, il, i - 4);
		if (il[i - 6] == 0x02) return field == "<>4__this" ? "" : field;
		if (i >= 11 && il[i - 10] == 0x7B && il[i - 11] == 0x02 && FieldName(module, il, i - 9) == "<>4__this") return field;
		return null;
	}

	static MethodBase Resolve(Module module, byte[] il, int at)
	{
		if (il[at + 3] != 0x06 && il[at + 3] != 0x0A && il[at + 3] != 0x2B) return null;	// not a method's token
		try { return module.ResolveMethod(BitConverter.ToInt32(il, at)); } catch (Exception) { return null; }
	}

	static string FieldName(Module module, byte[] il, int at)
	{
		try { return module.ResolveField(BitConverter.ToInt32(il, at)).Name; } catch (Exception) { return null; }
	}

	// ---- placeholders ----

	/** Adds to c's object the components that c's code takes from it, and gives every empty serialized field of c
	 *  that holds an engine or UI object, or a game script (up to kTakenDepth), a blank object of its type (under
	 *  owner), with the components that c's code takes from that field's object. */
	static void FillPlaceholders(GameObject owner, object c, int depth = 0)
	{
		Dictionary<string, List<Type>> taken = depth < kTakenDepth && c is Component ? TakenComponents(c.GetType()) : new Dictionary<string, List<Type>>();
		List<Type> own;
		if (taken.TryGetValue("", out own))
			foreach (Type t in own)
				if (((Component)c).gameObject.GetComponent(t) == null) FillPlaceholders(owner, ((Component)c).gameObject.AddComponent(t), depth + 1);
		for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
		{
			foreach (FieldInfo f in t.GetFields(kFields))
			{
				if (f.IsInitOnly || f.GetCustomAttribute<NonSerializedAttribute>() != null) continue;
				if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
				Type ft = f.FieldType;
				object value = f.GetValue(c);
				if (value == null && ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && IsSerialized(ft.GetGenericArguments()[0])) f.SetValue(c, Activator.CreateInstance(ft));
				if (ft.IsArray && ft.GetArrayRank() == 1 && IsSerialized(ft.GetElementType()))
				{
					// An array the code sized keeps its size, its empty engine or UI entries get blanks, and so do the fields
					// of its entries that are the game's serializable structs or classes; a missing array is empty.
					Type et = ft.GetElementType();
					Array items = (Array)value;
					if (items == null) f.SetValue(c, Array.CreateInstance(et, 0));
					else if (IsPlaceholderType(et))
					{
						for (int i = 0; i < items.Length; i++)
							if (items.GetValue(i) == null || !(UnityEngine.Object)items.GetValue(i)) items.SetValue(Blank(owner, f.Name + i, et), i);
					}
					else if (et.Assembly == typeof(CSceneList).Assembly && et.IsDefined(typeof(SerializableAttribute), false) && !et.IsEnum
						&& (et.IsValueType || et.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null))
						for (int i = 0; i < items.Length; i++)
						{
							object entry = items.GetValue(i) ?? Activator.CreateInstance(et, true);
							FillPlaceholders(owner, entry, depth + 1);
							items.SetValue(entry, i);
						}
					continue;
				}
				if (ft.IsClass && !ft.IsAbstract && ft.Assembly == typeof(CSceneList).Assembly && !typeof(UnityEngine.Object).IsAssignableFrom(ft)
					&& ft.IsDefined(typeof(SerializableAttribute), false) && depth < kTakenDepth
					&& ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
				{
					// The engine's serializer always makes a field of a serializable class; its empty fields get blanks too.
					if (value == null) { value = Activator.CreateInstance(ft, true); f.SetValue(c, value); }
					FillPlaceholders(owner, value, depth + 1);
					continue;
				}
				bool scenePart = IsSceneComponent(ft) && depth < kTakenDepth;
				if (!IsPlaceholderType(ft) && !scenePart) continue;
				if (value is UnityEngine.Object && (UnityEngine.Object)value != null) continue;
				// A back-reference to the scene's main class is that object, as in the scene's file.
				Component main = scenePart && s_SceneMain != null ? s_SceneMain.GetComponent(ft) : null;
				if (main != null) { f.SetValue(c, main); continue; }
				object blank = Blank(owner, f.Name, ft);
				if (blank == null) continue;
				f.SetValue(c, blank);
				if (scenePart) FillPlaceholders(((Component)blank).gameObject, (Component)blank, depth + 1);
				List<Type> wanted;
				GameObject holder = blank is GameObject ? (GameObject)blank : blank is Component ? ((Component)blank).gameObject : null;
				if (holder != null && taken.TryGetValue(f.Name, out wanted))
					foreach (Type w in wanted)
						if (holder.GetComponent(w) == null) FillPlaceholders(holder, holder.AddComponent(w), depth + 1);
			}
		}
	}

	/** A type whose values the engine serializes (in an array or list field). */
	static bool IsSerialized(Type t)
	{
		return t.IsValueType || t == typeof(string) || typeof(UnityEngine.Object).IsAssignableFrom(t) || t.IsDefined(typeof(SerializableAttribute), false);
	}

	static bool IsPlaceholderType(Type t)
	{
		if (!typeof(UnityEngine.Object).IsAssignableFrom(t) || t.IsAbstract) return false;
		if (t.Assembly == typeof(GameObject).Assembly) return true;
		if (!typeof(Component).IsAssignableFrom(t)) return false;
		// NGUI's stand-in types (UI*, Tween*), compiled into the game's assembly
		return t.Namespace == null && (t.Name.StartsWith("UI") || t.Name.StartsWith("Tween"));
	}

	/** A component of the game's own (a scene object's script): blank too, as deep as kTakenDepth. */
	static bool IsSceneComponent(Type t)
	{
		return typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition && t.Assembly == typeof(CSceneList).Assembly;
	}

	static object Blank(GameObject owner, string name, Type type)
	{
		if (type == typeof(GameObject)) return Child(owner, name);
		if (type == typeof(Transform)) return Child(owner, name).transform;
		if (typeof(Component).IsAssignableFrom(type)) return Child(owner, name).AddComponent(type);
		if (type == typeof(Texture2D)) return new Texture2D(2, 2);
		if (type.GetConstructor(Type.EmptyTypes) == null) return null;
		UnityEngine.Object blank = (UnityEngine.Object)Activator.CreateInstance(type);
		blank.name = name;
		return blank;
	}

	// ---- taps ----

	/** A user's tap on a button, as NGUI gives it: the button object gets OnClick and its UIButton runs its onClick list,
	 *  which (as the scene's file would have it) calls the handler's method, with the button when the method takes one. */
	static void Tap(MonoBehaviour handler, string method, GameObject button)
	{
		UIButton ui = button.GetComponent<UIButton>() ?? button.AddComponent<UIButton>();
		if (ui.onClick.Count == 0)
		{
			EventDelegate call = new EventDelegate();
			call.Set(handler, method);
			if (call.parameters != null) call.parameters[0].obj = button;
			ui.onClick.Add(call);
		}
		button.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}

	static bool FindMethod(Type type, string name)
	{
		for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			if (Array.Exists(t.GetMethods(kFields), m => m.Name == name)) return true;
		return false;
	}

	// ---- helpers ----

	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		return go;
	}

	static FieldInfo FindField(Type type, string name)
	{
		for (Type t = type; t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(name, kFields);
			if (f != null) return f;
		}
		return null;
	}
}
