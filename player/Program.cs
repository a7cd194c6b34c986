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
	/** How deep components added for a scene's code are themselves given what their code takes (a blank tree stays finite; the
	 *  strengthening screen's wear icons, whose dialog and mask a drag takes, are three parts down; the closet's info dialog,
	 *  whose own icon and network its long press takes, four). */
	const int kTakenDepth = 5;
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
	/** --set FIELD=VALUE: what the scene's file holds in a serialized field of the scene asked for (a tool's ids). */
	static readonly List<string> s_Sets = new List<string>();
	static readonly Dictionary<Type, Dictionary<string, List<Type>>> s_Taken = new Dictionary<Type, Dictionary<string, List<Type>>>();

	static int Main(string[] args)
	{
		string scene = "Title";
		int frames = 3000;
		List<KeyValuePair<int, string>> clicks = new List<KeyValuePair<int, string>>();
		List<KeyValuePair<int, string>> webTaps = new List<KeyValuePair<int, string>>();
		List<KeyValuePair<int, string>> keys = new List<KeyValuePair<int, string>>();
		string root = Path.Combine(Path.GetTempPath(), "game-player");
		StandInHost.PersistentDataPath = Path.Combine(root, "persistent");
		for (int i = 0; i < args.Length; i++)
		{
			string[] click = ((args[i] == "--click" || args[i] == "--web" || args[i] == "--key" || args[i] == "--drag") && i + 1 < args.Length) ? args[i + 1].Split('@') : null;
			int at;
			if (args[i] == "--scene" && i + 1 < args.Length) scene = args[++i];
			else if (args[i] == "--frames" && i + 1 < args.Length) frames = int.Parse(args[++i]);
			else if (args[i] == "--type" && i + 1 < args.Length) StandInHost.Typing.Enqueue(args[++i]);
			else if (args[i] == "--set" && i + 1 < args.Length && args[i + 1].Contains("=")) s_Sets.Add(args[++i]);
			else if (args[i] == "--tap" && i + 1 < args.Length && int.TryParse(args[i + 1], out at)) { s_Taps.Add(at); i++; }
			else if (click != null && click.Length == 2 && int.TryParse(click[1], out at)) { (args[i] == "--web" ? webTaps : args[i] == "--key" ? keys : clicks).Add(new KeyValuePair<int, string>(at, click[0])); i++; }
			else { Console.Error.WriteLine("usage: player [--scene NAME] [--frames N] [--click METHOD[:BUTTON]@FRAME ...] [--drag FROM>TO@FRAME ...] [--web MESSAGE@FRAME ...] [--key KEY@FRAME ...] [--set FIELD=VALUE ...] [--type TEXT ...] [--tap SONGFRAME ...]"); return 2; }
		}
		// A game scene (one that CSceneList names) other than Title is reached as a user reaches it, so that it has the
		// login, the player's data and the resident tables: the start runs Title -> ... -> Home and Home changes to it
		// through CSceneManager, as a menu button would (unless the start path passes through it first). --frames and
		// --click count from the frame that scene is loaded at. A tool scene (no CSceneList entry) is loaded directly.
		string target = scene;
		s_Taps.Sort();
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
		StandInHost.BlankFill = BlankFill;
		StandInHost.BlankFill += SongLength;
		CriAtom.CueLength = SongCueLength;
		StandInHost.SceneLoader = LoadScene;
		Application.LoadLevel(scene);
		for (int frame = 1; !StandInHost.QuitRequested; frame++)
		{
			if (s_TargetFrame >= 0 ? frame > (viaStart ? s_TargetFrame : 0) + frames : frame > kPathFrames) break;
			foreach (KeyValuePair<int, string> click in path)
				if (click.Key == frame && s_SceneMain != null) Click(frame, click.Value);
			foreach (KeyValuePair<int, string> click in clicks)
				if (s_TargetFrame >= 0 && click.Key + (viaStart ? s_TargetFrame : 0) == frame && s_SceneMain != null) Click(frame, click.Value);
			// --key: a user's key (KeyCode's name) tapped within FRAME: GetKeyDown and GetKeyUp see it in that frame.
			foreach (KeyValuePair<int, string> key in keys)
				if ((s_TargetFrame >= 0 || !viaStart) && key.Key + (viaStart ? s_TargetFrame : 0) == frame)
				{
					Input.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), key.Value, true), true);
					Input.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), key.Value, true), false);
				}
			// --web: a tap in the page a shown web view holds, which the page hands to the game as its message.
			foreach (KeyValuePair<int, string> tap in webTaps)
				if (s_TargetFrame >= 0 && tap.Key + (viaStart ? s_TargetFrame : 0) == frame)
					foreach (WebViewObject web in UnityEngine.Object.FindObjectsOfType<WebViewObject>())
						if (web.visibility) { Console.WriteLine("[player] frame " + frame + ": web page of " + web.url + " sends " + tap.Value); web.CallFromJS(tap.Value); }
			// Home changes once its first visit is through (the information window and the tutorial answered).
			if (viaStart && s_TargetFrame < 0 && s_SceneName == "Home" && frame == s_SceneFrame + 600)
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
			// So is Home's information window (its cross, once it is in), and the tutorial that plays (state eACTIVE): its next
			// button until the last page, then its cancel, a tap each half second.
			if (answer)
				foreach (CInfoWindow info in UnityEngine.Object.FindObjectsOfType<CInfoWindow>())
					if (info.m_bVisible && info.IsPlayingAnimation()) Click(frame, "OnCrossButtonClick");
			if (answer && frame % 30 == 0)
				foreach (CTutorialMain tutorial in UnityEngine.Object.FindObjectsOfType<CTutorialMain>())
					if (FindField(typeof(CTutorialMain), "m_State").GetValue(tutorial).ToString() == "eACTIVE")
						Click(frame, ((GameObject)FindField(typeof(CTutorialMain), "m_NextButton").GetValue(tutorial)).activeSelf ? "OnNextClick:m_NextButton" : "OnCancelClick");
			LiveTaps(frame);
			StandInHost.Step();
			LogLabels();
			LogWebPages();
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
	 *  that has the method (TYPE.METHOD: of that type; a shown popup before a hidden one); the button is passed to a handler that takes one. */
	static void Click(int frame, string what)
	{
		if (what.Contains(">")) { Drag(frame, what); return; }
		string[] call = what.Split(':');
		// TYPE.METHOD: the script of that type, where several have METHOD; BUTTON=POINT: a tap at POINT (0 to 1) along a slider.
		string[] type = call[0].Split('.');
		string method = type[type.Length - 1];
		string[] spot = call[call.Length - 1].Split('=');
		string name = call.Length > 1 ? spot[0] : method;
		// The scene's scripts first, then the common UI's (status bar, menu, back button) and the tutorial, which the scene shows.
		MonoBehaviour[] scripts = s_SceneMain.GetComponentsInChildren<MonoBehaviour>().Concat(UnityEngine.Object.FindObjectsOfType<CCommonStatus>()).Concat(UnityEngine.Object.FindObjectsOfType<CCommonMenu>()).Concat(UnityEngine.Object.FindObjectsOfType<CBackButtonView>()).Concat(UnityEngine.Object.FindObjectsOfType<CTutorialMain>()).ToArray();
		MonoBehaviour[] having = Array.FindAll(scripts, mb => FindMethod(mb.GetType(), method) && (type.Length == 1 || mb.GetType().Name == type[0]));
		// The user taps what is shown: a popup on screen before one that is hidden.
		MonoBehaviour handler = Array.Find(having, mb => !(mb is CPopup) || ((CPopup)mb).m_bVisible) ?? (having.Length > 0 ? having[0] : null);
		// So is any window that says it is shown (m_bVisible: the closet's info dialog, one held by each wear icon).
		handler = Array.Find(having, mb => mb.GetType().GetField("m_bVisible") is FieldInfo shown && shown.FieldType == typeof(bool) && (bool)shown.GetValue(mb)) ?? handler;
		Console.WriteLine("[player] frame " + frame + ": " + what + " on " + (handler != null ? handler.GetType().Name : "(nothing)"));
		if (handler == null) return;
		// OnPress:ROW/: the press held on a row that the screen made (a closet's wear icon, whose name holds ':'), found by its name.
		GameObject pressed = method == "OnPress" && call.Length > 1 ? s_SceneMain.FindDeep(what.Substring(what.IndexOf(':') + 1).TrimEnd('/')) : null;
		if (pressed != null) { pressed.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver); return; }
		// OnPress: NGUI's press on the handler's object, held (a long press: no release follows).
		if (method == "OnPress") { handler.gameObject.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver); return; }
		Transform button = handler.transform.Find(name);
		// A button of that name made for another handler (area "0" and stage "0") is not this one.
		UIButton made = button != null ? button.GetComponent<UIButton>() : null;
		if (made != null && made.onClick.Count > 0 && made.onClick[0].methodName != method) button = null;
		// ROW/BUTTON: a button of a row that the screen made (the row found by its name), made on the row where it has none.
		string[] rowPath = name.Split('/');
		GameObject row = button == null && rowPath.Length == 2 ? s_SceneMain.FindDeep(rowPath[0]) : null;
		// ROW/: the row itself is the button (a catalogue's icon, which its handler takes).
		if (row != null && rowPath[1].Length == 0) { button = row.transform; row = null; }
		if (row != null) button = row.transform.Find(rowPath[1]) ?? Child(row, rowPath[1]).transform;
		// A button that the screen made and wired to METHOD itself (a live's item button) is tapped where it is.
		UIButton wired = button == null && call.Length == 1 ? Array.Find(s_SceneMain.GetComponentsInChildren<UIButton>(), b => b.onClick.Count > 0 && b.onClick[0].methodName == method) : null;
		if (wired != null) button = wired.transform;
		// A tap on an item of a popup list that the handler holds picks that item, as the list does before it calls the handler.
		foreach (FieldInfo f in handler.GetType().GetFields(kFields))
			if (f.GetValue(handler) is UIScrollablePopupList && ((UIScrollablePopupList)f.GetValue(handler)).items.Contains(name)) ((UIScrollablePopupList)f.GetValue(handler)).value = name;
		// So does a tap on an item of a popup list held in an entry of the handler's array (a sort popup's drop-downs).
		foreach (FieldInfo f in handler.GetType().GetFields(kFields))
			if (f.GetValue(handler) is object[] entries)
				foreach (object e in entries)
					foreach (FieldInfo g in e != null && !(e is UnityEngine.Object) ? e.GetType().GetFields(kFields) : new FieldInfo[0])
						if (g.GetValue(e) is UIScrollablePopupList list && list.items.Contains(name)) list.value = name;
		// A handler that takes a part of the scene (an event icon) is tapped on that part, found by its name.
		MethodInfo info = null;
		for (Type t = handler.GetType(); info == null; t = t.BaseType) info = Array.Find(t.GetMethods(kFields), m => m.Name == method);
		ParameterInfo[] args = info.GetParameters();
		Component part = button == null && args.Length == 1 && IsSceneComponent(args[0].ParameterType) ? Array.Find(s_SceneMain.GetComponentsInChildren(args[0].ParameterType, true), c => c.name == name) : null;
		if (part != null) button = part.transform;
		// A slider's onChange calls the handler (as the scene's file wires it) when the tap moves its value.
		UISlider slider = spot.Length > 1 && button != null ? button.GetComponent<UISlider>() : null;
		if (slider != null)
		{
			if (slider.onChange.Count == 0) { EventDelegate change = new EventDelegate(); change.Set(handler, method); slider.onChange.Add(change); }
			slider.value = float.Parse(spot[1], System.Globalization.CultureInfo.InvariantCulture);
			return;
		}
		Tap(handler, method, button != null ? button.gameObject : Child(handler.gameObject, name));
	}

	// ---- shown labels ----

	/** The text each shown label last showed (the host's screen is its log). */
	static readonly Dictionary<UILabel, string> s_Shown = new Dictionary<UILabel, string>();

	/** Prints the text that a shown (active) label takes when it changes, one line each with the label's name. */
	static void LogLabels()
	{
		foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>())
		{
			string text = label.text ?? "", last;
			if (s_Shown.TryGetValue(label, out last) ? last == text : text.Length == 0) continue;
			s_Shown[label] = text;
			Console.WriteLine("[label] " + label.name + ": " + text.Replace("\n", "\\n"));
		}
	}

	// ---- shown web pages ----

	/** The page each web view last showed ("" while hidden). */
	static readonly Dictionary<WebViewObject, string> s_Pages = new Dictionary<WebViewObject, string>();

	/** Prints the page that a web view shows when it is shown or changes, and when it is hidden. */
	static void LogWebPages()
	{
		foreach (WebViewObject web in UnityEngine.Object.FindObjectsOfType<WebViewObject>())
		{
			string page = web.visibility ? web.url ?? "" : "", last;
			if (s_Pages.TryGetValue(web, out last) ? last == page : page.Length == 0) continue;
			s_Pages[web] = page;
			Console.WriteLine("[web] " + web.name + ": " + (page.Length > 0 ? page : "hidden"));
		}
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
		StandInHost.BlankMark(thumbs.gameObject);
		// Art not shipped loads blank, also for an atlas id that no row of its file list names (an item's or a wear's icon): the load asks for the
		// category's folder (CResourceManager.GetFilePath), which is a blank atlas; the title's jaslog takes its first sprite.
		TextAsset atlases = Resources.Load<TextAsset>("Data/FileList/filelist_" + (int)CResourceInfo.eTYPE.eTYPE_ATLAS);
		UIAtlas noRow = (UIAtlas)StandInHost.BlankArt("(no row)", typeof(UIAtlas));
		noRow.spriteList.Add(new UISpriteData());
		StandInHost.Prefabs[CFileListData.GetCommonPath(atlases.bytes)] = noRow.gameObject;
		StandInHost.Prefabs["Data/3D/bg/bg_rotate_common"] = Child(store, "bg_rotate_common");
		for (int i = 1; i <= 3; i++) StandInHost.Prefabs["Data/3D/chara/chara_model_00" + i] = Child(store, "chara_model_00" + i).AddComponent<Animator>().gameObject;
		for (int i = 1; i <= 3; i++) BlankChildren((GameObject)StandInHost.Prefabs["Data/3D/chara/chara_model_00" + i], BlankHanded());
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
		foreach (string set in s_Sets)
		{
			FieldInfo f = name == s_Target ? FindField(main, set.Split('=')[0]) : null;
			if (f != null) f.SetValue(scene, Convert.ChangeType(set.Substring(set.IndexOf('=') + 1), f.FieldType));
		}
		BlankSceneObjects(go);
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
		// Each common UI's event list calls the scene main's method that takes that UI (CHome.ChangeScene(CCommonMenu),
		// CShop.TouchBackButton(CBackButtonView)), with the UI itself, as each scene's file wires it.
		foreach (Type common in new Type[] { typeof(CCommonStatus), typeof(CCommonMenu), typeof(CBackButtonView) })
		{
			Component ui = UnityEngine.Object.FindObjectOfType(common) as Component;
			FieldInfo events = FindField(common, "m_Event");
			MethodInfo take = Array.Find(main.GetMethods(BindingFlags.Instance | BindingFlags.Public), m => m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == common);
			if (ui == null || events == null || take == null || main.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Count(m => m.Name == take.Name) != 1) continue;
			EventDelegate call = new EventDelegate();
			call.Set((MonoBehaviour)scene, take.Name);
			call.parameters[0].obj = ui;
			events.SetValue(ui, new List<EventDelegate> { call });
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
		// A web view's scene-change and close events call the scene's handler that takes the web view and is named for the
		// event, as the scene's file wires them.
		foreach (CWebView web in go.GetComponentsInChildren<CWebView>(true))
			foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>(true))
				foreach (MethodInfo m in mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				{
					List<EventDelegate> list = m.Name.Contains("Close") ? web.m_CloseWebViewEvent : m.Name.Contains("SceneChange") ? web.m_SceneChangeEvent : null;
					if (list == null || list.Count > 0 || m.GetParameters().Length != 1 || m.GetParameters()[0].ParameterType != typeof(CWebView)) continue;
					EventDelegate call = new EventDelegate();
					call.Set(mb, m.Name);
					list.Add(call);
				}
		CAdventure adventure = scene as CAdventure;
		if (adventure != null) BlankTextWindows(adventure);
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
			+ string.Concat(Enumerable.Range(0, 6).Select(i => ";DressSkillRoot/DressSkill (" + i + ")/String;DressSkillRoot/DressSkill (" + i + ")/Num")),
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
		List<KeyValuePair<Type, string>> scans = new List<KeyValuePair<Type, string>>();
		for (Type t = main; t != null && t.Assembly == main.Assembly; t = t.BaseType) scans.Add(new KeyValuePair<Type, string>(t, null));
		// A plain class that works on a scene script's object through a field of its type (CGachaProductionBase's
		// m_ProductionClass) takes its components from that object too.
		if (typeof(MonoBehaviour).IsAssignableFrom(main))
			foreach (Type h in main.Assembly.GetTypes())
				if (!typeof(Component).IsAssignableFrom(h) && !h.Name.Contains("<"))
					foreach (FieldInfo hf in h.GetFields(kFields))
						if (hf.FieldType == main)
							foreach (Type d in main.Assembly.GetTypes())
								if (h.IsAssignableFrom(d)) scans.Add(new KeyValuePair<Type, string>(d, hf.Name));
		foreach (KeyValuePair<Type, string> scan in scans)
		{
			Type t = scan.Key;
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
					if (scan.Value != null) holder = holder == scan.Value ? "" : null;
					// The colliders that the code takes from a field's object (GetComponentsInChildren<T>(true)) to cast a ray at.
					bool colliders = callee != null && callee.Name == "GetComponentsInChildren" && callee.IsGenericMethod && typeof(Collider).IsAssignableFrom(callee.GetGenericArguments()[0]);
					if (colliders && holder == null && (il[i - 1] == 0x16 || il[i - 1] == 0x17)) holder = Receiver(il, i - 1, m.Module);
					if (holder == null || callee == null || (callee.Name != "GetComponent" && callee.Name != "GetComponentInChildren" && !colliders) || !callee.IsGenericMethod) continue;
					Type want = callee.GetGenericArguments()[0];
					if (!typeof(Component).IsAssignableFrom(want) || want.IsAbstract) continue;
					// NGUI's stand-in only asks whether a widget has a collider (hasBoxCollider): the scene gives it one or not.
					if (typeof(Collider).IsAssignableFrom(want) && t.Namespace == null && t.Name.StartsWith("UI")) continue;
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
		string listed = ListCopyOf(il, i, module);
		if (listed != null) return listed;
		if (i >= 6 && (il[i - 5] == 0x28 || il[i - 5] == 0x6F))
		{
			MethodBase getter = Resolve(module, il, i - 4);
			if (getter == null || getter.Name != "get_gameObject") return null;
			if (il[i - 6] == 0x02) return "";
			i -= 5;
		}
		if (i < 6 || il[i - 5] != 0x7B) return CopyOf(il, i, module);
		string field = FieldName(module, il, i - 4);
		if (il[i - 6] == 0x02) return field == "<>4__this" ? "" : field;
		if (i >= 11 && il[i - 10] == 0x7B && il[i - 11] == 0x02 && FieldName(module, il, i - 9) == "<>4__this") return field;
		// this.A.B: B, a field of A (a serializable class that a component holds): "A.B" (BlankTaken).
		if (i >= 11 && il[i - 10] == 0x7B && il[i - 11] == 0x02 && BlankHolder(module, il, i - 9)) return FieldName(module, il, i - 9) + "." + field;
		// this.A[k].B, B a field of an entry of A (an array of a serializable class, k a local or constant): "A.B" too.
		int at = i < 14 || il[i - 6] != 0x9A ? -1 : il[i - 12] == 0x7B && il[i - 13] == 0x02 ? i - 12 : i - 13;
		if (at >= 1 && il[at] == 0x7B && il[at - 1] == 0x02 && BlankHolder(module, il, at + 1)) return FieldName(module, il, at + 1) + "." + field;
		return null;
	}

	/** A local that holds a copy of a field's object (x = Instantiate(this.field), the card a list makes of its card base): the
	 *  call at il[i] on it takes what the field's object holds, so its field's name; null for anything else. */
	static string CopyOf(byte[] il, int i, Module module)
	{
		int local = i >= 2 && il[i - 2] == 0x11 ? il[i - 1] : il[i - 1] >= 0x06 && il[i - 1] <= 0x09 ? il[i - 1] - 0x06 : -1;	// ldloc.s N, else ldloc.N
		for (int j = 0; local >= 0 && j + 12 < i; j++)
		{
			if (il[j] != 0x02 || il[j + 1] != 0x7B || il[j + 6] != 0x28) continue;
			int store = il[j + 11] == 0x75 ? j + 16 : j + 11;	// (as GameObject)
			if (store + 1 >= i || !(local < 4 ? il[store] == 0x0A + local : il[store] == 0x13 && il[store + 1] == local)) continue;
			MethodBase copy = Resolve(module, il, j + 7);
			if (copy != null && copy.Name == "Instantiate") return FieldName(module, il, j + 2);
		}
		return null;
	}

	/** this.L[k] for a list L that the code fills with copies of a field's object (L.Add(x.GetComponent<T>()), x =
	 *  Instantiate(this.B.gameObject): the icons that a thumb list makes of its icon base): B's name; null for anything else. */
	static string ListCopyOf(byte[] il, int i, Module module)
	{
		MethodBase get = i >= 12 && il[i - 5] == 0x6F ? Resolve(module, il, i - 4) : null;
		int f = get == null || get.Name != "get_Item" ? -1 : il[i - 11] == 0x7B ? i - 11 : il[i - 12] == 0x7B ? i - 12 : -1;
		if (f < 1 || il[f - 1] != 0x02) return null;
		int list = BitConverter.ToInt32(il, f + 1), local, len;
		for (int j = 1; j + 16 < il.Length; j++)
		{
			if (il[j - 1] != 0x02 || il[j] != 0x7B || BitConverter.ToInt32(il, j + 1) != list || !BlankLocal(il, j + 5, out local, out len) || il[j + 5 + len] != 0x6F) continue;
			for (int s = 0; s + 16 < j; s++)
			{
				MethodBase copy = il[s] == 0x02 && il[s + 1] == 0x7B && il[s + 6] == 0x6F && il[s + 11] == 0x28 ? Resolve(module, il, s + 12) : null;
				int store = il[s + 16] == 0x75 ? s + 21 : s + 16;
				if (copy != null && copy.Name == "Instantiate" && (local < 4 ? il[store] == 0x0A + local : il[store] == 0x13 && il[store + 1] == local)) return FieldName(module, il, s + 2);
			}
		}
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
		if (c is Component) BlankChildren(((Component)c).gameObject, BlankLookups(c.GetType()).Where(l => l.m_On == ""));
		for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
		{
			foreach (FieldInfo f in t.GetFields(kFields))
			{
				if (f.IsInitOnly || f.GetCustomAttribute<NonSerializedAttribute>() != null) continue;
				if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
				Type ft = f.FieldType;
				object value = f.GetValue(c);
				// The engine's serializer gives a string field an empty string, not null.
				if (ft == typeof(string) && value == null) { f.SetValue(c, ""); continue; }
				if (value == null && ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && IsSerialized(ft.GetGenericArguments()[0])) f.SetValue(c, value = Activator.CreateInstance(ft));
				// A list that the code indexes up to its own constant holds that many blank entries.
				if (value is System.Collections.IList && !ft.IsArray && ((System.Collections.IList)value).Count == 0 && IsPlaceholderType(ft.GetGenericArguments()[0]))
					for (int i = BlankCount(c.GetType(), f.Name); i > 0; i--)
					{
						object entry = Blank(owner, f.Name + ((System.Collections.IList)value).Count, ft.GetGenericArguments()[0]);
						((System.Collections.IList)value).Add(entry);
						GameObject held = entry is Component ? ((Component)entry).gameObject : entry as GameObject;
						if (held != null) BlankField(held, c.GetType(), f, owner);
					}
				if (ft.IsArray && ft.GetArrayRank() == 1 && IsSerialized(ft.GetElementType()))
				{
					// An array the code sized keeps its size, its empty engine or UI entries get blanks, and so do the fields
					// of its entries that are the game's serializable structs or classes; a missing array is empty.
					Type et = ft.GetElementType();
					Array items = (Array)value;
					// A missing array that the code indexes up to its own constant holds that many entries, else it is empty.
					if (items == null || items.Length == 0) f.SetValue(c, items = Array.CreateInstance(et, BlankCount(c.GetType(), f.Name)));
					// A string entry is an empty string, as for a string field.
					if (et == typeof(string)) for (int i = 0; i < items.Length; i++) if (items.GetValue(i) == null) items.SetValue("", i);
					if (IsPlaceholderType(et) || (IsSceneComponent(et) && depth < kTakenDepth))
					{
						for (int i = 0; i < items.Length; i++)
							if (items.GetValue(i) == null || !(UnityEngine.Object)items.GetValue(i))
							{
								items.SetValue(Blank(owner, f.Name + i, et), i);
								if (IsSceneComponent(et)) FillPlaceholders(((Component)items.GetValue(i)).gameObject, items.GetValue(i), depth + 1);
								GameObject entry = items.GetValue(i) is Component ? ((Component)items.GetValue(i)).gameObject : items.GetValue(i) as GameObject;
								if (entry != null) BlankField(entry, c.GetType(), f, owner);
							}
					}
					else if (et.Assembly == typeof(CSceneList).Assembly && et.IsDefined(typeof(SerializableAttribute), false) && !et.IsEnum
						&& (et.IsValueType || et.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null))
						for (int i = 0; i < items.Length; i++)
						{
							object entry = items.GetValue(i) ?? Activator.CreateInstance(et, true);
							FillPlaceholders(owner, entry, depth + 1);
							items.SetValue(entry, i);
							BlankTaken(taken, f, entry);
							// What the code takes from an entry's fields adds no deeper blanks, so it holds past kTakenDepth too
							// (the costume list's sort popup, three parts down).
							if (depth >= kTakenDepth && c is Component) BlankTaken(TakenComponents(c.GetType()), f, entry);
						}
					continue;
				}
				if (ft.IsClass && !ft.IsAbstract && ft.Assembly == typeof(CSceneList).Assembly && !typeof(UnityEngine.Object).IsAssignableFrom(ft)
					&& ft.IsDefined(typeof(SerializableAttribute), false) && depth < kTakenDepth
					&& ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
				{
					// The engine's serializer always makes a field of a serializable class; its empty fields get blanks too. A
					// server reply class (CAs...) is data that the code fills from a reply: it stays as the code left it.
					if (value == null && ft.Name.StartsWith("CAs")) continue;
					if (value == null) { value = Activator.CreateInstance(ft, true); f.SetValue(c, value); }
					FillPlaceholders(owner, value, depth + 1);
					BlankTaken(taken, f, value);
					continue;
				}
				bool scenePart = IsSceneComponent(ft) && depth < kTakenDepth;
				if (!IsPlaceholderType(ft) && !scenePart) continue;
				if (value is UnityEngine.Object && (UnityEngine.Object)value != null) continue;
				// A back-reference to the scene's main class is that object, as in the scene's file.
				Component main = scenePart && s_SceneMain != null ? s_SceneMain.GetComponent(ft) : null;
				if (main != null) { f.SetValue(c, main); continue; }
				object blank = BlankPlaced(c, f) ?? Blank(BlankReachesParent(c.GetType(), f.Name) ? Child(owner, f.Name + " parent") : owner, f.Name, ft);
				if (blank == null) continue;
				f.SetValue(c, blank);
				if (scenePart) BlankPassed(c.GetType(), f.Name, (Component)blank);
				if (scenePart) BlankPaired(c.GetType(), f.Name, (Component)blank);
				if (scenePart) FillPlaceholders(((Component)blank).gameObject, (Component)blank, depth + 1);
				List<Type> wanted;
				GameObject holder = blank is GameObject ? (GameObject)blank : blank is Component ? ((Component)blank).gameObject : null;
				if (holder != null) BlankField(holder, c.GetType(), f, owner);
				if (holder != null && taken.TryGetValue(f.Name, out wanted))
					foreach (Type w in wanted)
						if (holder.GetComponent(w) == null) FillPlaceholders(holder, holder.AddComponent(w), depth + 1);
				// The blank whose colliders the code casts its ray at holds the parts whose names it compares with the hit's.
				Type hitTaken = holder != null && taken.TryGetValue(f.Name, out wanted) ? wanted.Find(w => typeof(Collider).IsAssignableFrom(w)) : null;
				if (hitTaken != null) BlankChildren(holder, BlankHitNames(c.GetType()).Select(n => new BlankLookup { m_On = f.Name, m_Name = n, m_Taken = hitTaken }));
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

	// ---- blank placeholders ----

	/** The motion ids that the shipped tables give (their "MotionID" and "MotID" values), read once. */
	static int s_BlankMotionMax = -1;

	/** Gives a blank of art not shipped what the code looks up in it: an animator controller holds
	 *  a parameter (named by its index) for each motion id up to the highest that the shipped tables give. */
	static void BlankFill(UnityEngine.Object blank, string path)
	{
		GameObject art = blank is Component ? ((Component)blank).gameObject : blank as GameObject;
		if (art != null) BlankChildren(art, BlankHanded());
		RuntimeAnimatorController controller = blank as RuntimeAnimatorController;
		if (controller != null)
			controller.parameters = Enumerable.Range(0, BlankMotionMax() + 1).Select(i => new AnimatorControllerParameter { name = i.ToString(), type = AnimatorControllerParameterType.Bool }).ToArray();
	}

	/** A name that a class's code looks up by a literal (FindDeep, Transform.Find/FindChild, GameObject.Find), on whose
	 *  object (Receiver: "" its own, a field's name, "*" an object handed to it, "#" the scene), and the component that
	 *  the code takes from what it finds (null for none). */
	class BlankLookup { public string m_On; public string m_Name; public Type m_Taken; public int m_At; }
	static readonly Dictionary<Type, List<BlankLookup>> s_BlankLookups = new Dictionary<Type, List<BlankLookup>>();
	static List<BlankLookup> s_BlankHanded;

	/** The literal lookups in a class's compiled code (its base classes and coroutines included). */
	static List<BlankLookup> BlankLookups(Type type)
	{
		List<BlankLookup> found;
		if (s_BlankLookups.TryGetValue(type, out found)) return found;
		s_BlankLookups[type] = found = new List<BlankLookup>();
		Dictionary<string, BlankLookup> kept_ = new Dictionary<string, BlankLookup>();
		for (Type t = type; t != null && t.Assembly == typeof(CSceneList).Assembly; t = t.BaseType)
		{
			List<MethodBase> methods = new List<MethodBase>(t.GetMethods(kFields | BindingFlags.Static));
			methods.AddRange(t.GetConstructors(kFields));
			foreach (Type nested in t.GetNestedTypes(BindingFlags.NonPublic))
				if (nested.Name.Contains("<")) methods.AddRange(nested.GetMethods(kFields));
			foreach (MethodBase m in methods)
			{
				MethodBody body = null;
				try { body = m.GetMethodBody(); } catch (Exception) { }
				if (body == null) continue;
				byte[] il = body.GetILAsByteArray();
				int first = found.Count;
				for (int i = 1; i + 9 < il.Length; i++)
				{
					int numbered = BlankNumbered(il, i, m.Module);
					if ((il[i] != 0x72 || il[i + 4] != 0x70) && numbered < 0) continue;	// ldstr
					int call = i + (numbered < 0 ? 5 : 7);
					if (il[call] == 0x16 || il[call] == 0x17) call++;	// FindDeep's include-inactive flag
					if (call + 4 >= il.Length || (il[call] != 0x28 && il[call] != 0x6F)) continue;
					MethodBase find = Resolve(m.Module, il, call + 1);
					Type searched = BlankSearched(find);
					if (searched == null && (find == null || (find.Name != "FindDeep" && find.Name != "Find" && find.Name != "FindChild"))) continue;
					if (searched == null && find.DeclaringType != typeof(GameObjectExtensions) && find.DeclaringType != typeof(Transform) && find.DeclaringType != typeof(GameObject)) continue;
					string name;
					try { name = numbered >= 0 ? null : m.Module.ResolveString(BitConverter.ToInt32(il, i + 1)); } catch (Exception) { continue; }
					string on = searched != null ? "*" : find.IsStatic && find.DeclaringType == typeof(GameObject) ? "#" : BlankReceiver(il, i, m.Module);
					// What the code takes from the found object right away (its GetComponent<T>()).
					Type taken = searched;
					int next = call + 5, local, len;
					// Kept in a local and taken from it right away (GameObject x = m_A.gameObject.FindDeep("X"); x.GetComponent<T>()).
					if (next + 3 < il.Length && BlankLocal(il, next + (il[next] == 0x13 ? 2 : 1), out local, out len) && (local < 4 ? il[next] == 0x0A + local : il[next] == 0x13 && il[next + 1] == local)) next += (il[next] == 0x13 ? 2 : 1) + len;
					MethodBase step = next + 4 < il.Length && (il[next] == 0x28 || il[next] == 0x6F) ? Resolve(m.Module, il, next + 1) : null;
					if (step != null && (step.Name == "get_gameObject" || step.Name == "get_transform")) { next += 5; step = next + 4 < il.Length && (il[next] == 0x28 || il[next] == 0x6F) ? Resolve(m.Module, il, next + 1) : null; }
					if (step != null && step.Name == "GetComponent" && step.IsGenericMethod && typeof(Component).IsAssignableFrom(step.GetGenericArguments()[0]) && !step.GetGenericArguments()[0].IsAbstract) taken = step.GetGenericArguments()[0];
					// A lookup in what a lookup found ("A" then "B") is the path "A/B".
					BlankLookup outer = on == "^" ? found.FindLast(l => found.IndexOf(l) >= first && (l.m_At == i - 10 || l.m_At == i - 11)) : null;
					if (on == "^" && outer == null) on = "*";
					// Numbers looked up in an object handed to the code are not names of its own (another's ids): only a path's.
					if (numbered >= 0 && on == "*") continue;
					foreach (string n in numbered < 0 ? new string[] { name } : Enumerable.Range(0, numbered).Select(k => k.ToString()))
						found.Add(new BlankLookup { m_On = outer != null ? outer.m_On : on, m_Name = outer != null ? outer.m_Name + "/" + n : n, m_Taken = taken, m_At = i });
					// What is found and kept in a field (this.m_X = ...Find("A")): a lookup in m_X is a lookup of "A/...".
					int store = taken != null && searched == null ? next + 5 : call + 5;
					if (store + 4 < il.Length && il[store] == 0x7D)
					{
						string kept = FieldName(m.Module, il, store + 1);
						if (kept != null) kept_[kept] = found[found.Count - 1];
					}
				}
			}
		}
		BlankEntryLookups(type, found);
		BlankLookup[] all = found.ToArray();
		found.Clear();
		foreach (BlankLookup l in all)
		{
			BlankLookup keeper;
			if (l.m_On.StartsWith("=") && kept_.TryGetValue(l.m_On.Substring(1), out keeper) && !keeper.m_On.StartsWith("="))
				found.Add(new BlankLookup { m_On = keeper.m_On, m_Name = keeper.m_Name + "/" + l.m_Name, m_Taken = l.m_Taken });
			else found.Add(l.m_On.StartsWith("=") ? new BlankLookup { m_On = "*", m_Name = l.m_Name, m_Taken = l.m_Taken } : l);
		}
		return found;
	}

	/** A lookup by an entry of a field of literal names (CChallenge's kMENU_NAME[type]) looks up each of the names; what the
	 *  method then looks up in what it found sits under each in turn, and what the class looks up in an object handed to it
	 *  (the one a user taps) under each too. */
	static void BlankEntryLookups(Type type, List<BlankLookup> found)
	{
		List<string> handed = found.Where(l => l.m_On == "*" && !l.m_Name.Contains("/")).Select(l => l.m_Name).Distinct().ToList();
		foreach (MethodBase m in type.GetMethods(kFields))
		{
			MethodBody body = null;
			try { body = m.GetMethodBody(); } catch (Exception) { }
			byte[] il = body != null ? body.GetILAsByteArray() : new byte[0];
			for (int i = 1; i + 14 < il.Length; i++)
			{
				if (il[i] != 0x02 || il[i + 1] != 0x7B) continue;
				int at = i + 6 + (il[i + 6] >= 0x06 && il[i + 6] <= 0x09 ? 1 : il[i + 6] == 0x11 ? 2 : 99);
				if (at + 6 >= il.Length || il[at] != 0x9A) continue;	// ldelem.ref
				int call = il[at + 1] == 0x16 || il[at + 1] == 0x17 ? at + 2 : at + 1;
				MethodBase find = il[call] == 0x28 || il[call] == 0x6F ? Resolve(m.Module, il, call + 1) : null;
				FieldInfo names = null;
				try { names = m.Module.ResolveField(BitConverter.ToInt32(il, i + 2)); } catch (Exception) { }
				if (find == null || find.Name != "FindDeep" || names == null || names.FieldType != typeof(string[])) continue;
				string on = BlankReceiver(il, i, m.Module);
				List<string> inner = new List<string>();
				for (int j = call; j + 9 < il.Length; j++)
				{
					int next = il[j + 5] == 0x16 || il[j + 5] == 0x17 ? j + 6 : j + 5;
					MethodBase then = il[j] == 0x72 && il[j + 4] == 0x70 && (il[next] == 0x28 || il[next] == 0x6F) ? Resolve(m.Module, il, next + 1) : null;
					if (then != null && then.Name == "FindDeep" && BlankReceiver(il, j, m.Module) == "*") inner.Add(m.Module.ResolveString(BitConverter.ToInt32(il, j + 1)));
				}
				foreach (string name in BlankLiterals(type, names))
				{
					string path = name;
					found.Add(new BlankLookup { m_On = on, m_Name = path });
					foreach (string h in handed) found.Add(new BlankLookup { m_On = on, m_Name = name + "/" + h });
					foreach (string n in inner) found.Add(new BlankLookup { m_On = on, m_Name = path += "/" + n });
				}
			}
		}
	}

	/** A name built from a loop's counter (FindDeep(IdolThum, i.ToString()), i < 3) at il[i]: the loop's bound, each number
	 *  below it a name that the code looks up; -1 for none. */
	static int BlankNumbered(byte[] il, int i, Module module)
	{
		if (il[i] != 0x12 || i + 7 >= il.Length || il[i + 2] != 0x28) return -1;	// ldloca.s N; call Int32.ToString()
		MethodBase text = Resolve(module, il, i + 3);
		if (text == null || text.Name != "ToString" || text.DeclaringType != typeof(int) || text.GetParameters().Length > 0) return -1;
		for (int j = 0, local, k, len1, len2; j + 3 < il.Length; j++)
		{
			if (!BlankLocal(il, j, out local, out len1) || local != il[i + 1] || !BlankConst(il, j + len1, out k, out len2)) continue;
			int b = j + len1 + len2;
			if (b < il.Length && (il[b] == 0x32 || il[b] == 0x3F || il[b] == 0x37 || il[b] == 0x44 || (il[b] == 0xFE && b + 1 < il.Length && il[b + 1] == 0x04))) return Math.Min(k, 64);
		}
		return -1;
	}

	/** The component type T of a game's method that finds, in the object it works on, the T whose object has the name it
	 *  is given (CActorBase.GetVertices("costume"): a MeshFilter of that name in the actor's model); null for another. */
	static Type BlankSearched(MethodBase find)
	{
		ParameterInfo[] args = find != null && find.DeclaringType != null && find.DeclaringType.Assembly == typeof(CSceneList).Assembly ? find.GetParameters() : new ParameterInfo[0];
		if (args.Length == 0 || args[0].ParameterType != typeof(string) || find.GetMethodBody() == null) return null;
		byte[] il = find.GetMethodBody().GetILAsByteArray();
		Type each = null;
		bool named = false;
		for (int i = 0; i + 11 < il.Length; i++)
		{
			MethodBase c = il[i] == 0x28 || il[i] == 0x6F ? Resolve(find.Module, il, i + 1) : null;
			if (c != null && c.Name == "GetComponentsInChildren" && c.IsGenericMethod && typeof(Component).IsAssignableFrom(c.GetGenericArguments()[0])) each = c.GetGenericArguments()[0];
			MethodBase same = c != null && c.Name == "get_name" && il[i + 5] == (find.IsStatic ? 0x02 : 0x03) && il[i + 6] == 0x28 ? Resolve(find.Module, il, i + 7) : null;
			if (same != null && same.Name == "op_Equality" && same.DeclaringType == typeof(string)) named = true;
		}
		return named ? each : null;
	}

	/** What the code measures, for a sheet texture that the code cuts into cells (its height over a cell size that it holds in a local:
	 *  CGachaProductionEleven's 256-pixel frame cells, rarity % 2 their column): two cells a side of the largest cell, as
	 *  the four wear rarities of the master table take; read once. */
	static int s_BlankSheet = -1;
	static int BlankSheet()
	{
		if (s_BlankSheet >= 0) return s_BlankSheet;
		int cell = 1, value, len;
		foreach (Type t in typeof(CSceneList).Assembly.GetTypes())
			foreach (MethodInfo m in t.GetMethods(kFields | BindingFlags.Static | BindingFlags.DeclaredOnly))
			{
				byte[] il = m.GetMethodBody() != null ? m.GetMethodBody().GetILAsByteArray() : new byte[0];
				for (int i = 0, local, size; i + 7 < il.Length; i++)
				{
					MethodBase get = il[i] == 0x6F ? Resolve(m.Module, il, i + 1) : null;
					if (get == null || get.Name != "get_height" || get.DeclaringType != typeof(Texture) || !BlankLocal(il, i + 5, out local, out size) || il[i + 5 + size] != 0x5B) continue;
					for (int k = 0; k + 2 < il.Length; k++)
						if (BlankConst(il, k, out value, out len) && k + len < il.Length && ((local < 4 && il[k + len] == 0x0A + local) || (il[k + len] == 0x13 && k + len + 1 < il.Length && il[k + len + 1] == local))) cell = Math.Max(cell, value);
				}
			}
		return s_BlankSheet = 2 * cell;
	}

	/** The literal strings that a class's constructors put in a string-array field. */
	static List<string> BlankLiterals(Type type, FieldInfo field)
	{
		List<string> names = new List<string>();
		foreach (ConstructorInfo c in type.GetConstructors(kFields))
		{
			byte[] il = c.GetMethodBody().GetILAsByteArray();
			List<string> pending = new List<string>();
			for (int i = 0; i + 5 < il.Length; i++)
			{
				if (il[i] == 0x72 && il[i + 4] == 0x70 && il[i + 5] == 0xA2) pending.Add(c.Module.ResolveString(BitConverter.ToInt32(il, i + 1)));
				if (il[i] == 0x7D && i + 4 < il.Length && FieldName(c.Module, il, i + 1) == field.Name) { names.AddRange(pending); pending.Clear(); }
			}
		}
		return names;
	}

	/** Whose object the lookup whose name is pushed at il[i] works on: "" this object, a field's name, "*" another. */
	static string BlankReceiver(byte[] il, int i, Module module)
	{
		if (il[i - 1] == 0x02) return "";
		int at = i;
		if (at >= 6 && (il[at - 5] == 0x28 || il[at - 5] == 0x6F))
		{
			MethodBase getter = Resolve(module, il, at - 4);
			if (getter != null && getter.Name == "FindDeep") return "^";
			if (getter == null || (getter.Name != "get_gameObject" && getter.Name != "get_transform")) return "*";
			if (il[at - 6] == 0x02) return "";
			at -= 5;
		}
		if (at >= 6 && il[at - 5] == 0x7B && il[at - 6] == 0x02)
		{
			FieldInfo field = null;
			try { field = module.ResolveField(BitConverter.ToInt32(il, at - 4)); } catch (Exception) { }
			// this.field (a field of a component's own class); a field of an entry or of another object is handed to it.
			// A field that the scene does not fill (not serialized) holds what the code finds or is handed: "=" marks it.
			if (field == null || field.Name == "<>4__this" || !typeof(Component).IsAssignableFrom(field.DeclaringType)) return "*";
			return field.IsPublic || field.IsDefined(typeof(SerializeField), false) ? field.Name : "=" + field.Name;
		}
		return "*";
	}

	/** The object that a component's code finds under its own object by a literal path whose last name ends its field's
	 *  name (BannerGrid: "Scroll View/Grid"), when only that field's name ends so: the field's component sits there. */
	static Component BlankPlaced(object c, FieldInfo f)
	{
		Component owner = c as Component;
		if (owner == null || !typeof(Component).IsAssignableFrom(f.FieldType) || f.FieldType == typeof(Transform)) return null;
		foreach (BlankLookup l in BlankLookups(c.GetType()))
		{
			string last = l.m_Name.Substring(l.m_Name.LastIndexOf('/') + 1);
			if (l.m_On != "" || last.Length < 4 || !f.Name.EndsWith(last, StringComparison.OrdinalIgnoreCase)) continue;
			if (Array.FindAll(c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic), g => g.Name.EndsWith(last, StringComparison.OrdinalIgnoreCase)).Length != 1) continue;
			Transform at = owner.transform.Find(l.m_Name);
			if (at == null) continue;
			return at.GetComponent(f.FieldType) ?? at.gameObject.AddComponent(f.FieldType);
		}
		return null;
	}

	/** The names that a class's code compares with the name of the object its ray hit (CHome's "FACE", "P_arm_bust"). */
	static List<string> BlankHitNames(Type owner)
	{
		List<string> names = new List<string>();
		foreach (KeyValuePair<MethodBase, byte[]> code in BlankBodies(owner))
		{
			MethodBase m = code.Key;
			byte[] il = code.Value;
			bool hit = false;
			for (int i = 0; i + 9 < il.Length; i++)
			{
				MethodBase call = il[i] == 0x28 || il[i] == 0x6F ? Resolve(m.Module, il, i + 1) : null;
				if (call != null && call.Name == "get_collider" && call.DeclaringType == typeof(RaycastHit)) hit = true;
				MethodBase equals = hit && il[i] == 0x72 && il[i + 4] == 0x70 && il[i + 5] == 0x28 ? Resolve(m.Module, il, i + 6) : null;
				if (equals != null && equals.Name == "op_Equality" && equals.DeclaringType == typeof(string)) names.Add(m.Module.ResolveString(BitConverter.ToInt32(il, i + 1)));
			}
		}
		return names;
	}

	/** A blank for a field of a class holds what the class looks up in that field's object; a prefab-like field (an
	 *  object or transform) also what the class looks up in objects handed to it (the copies it makes of the field). */
	static void BlankField(GameObject holder, Type owner, FieldInfo f, GameObject scene)
	{
		bool prefab = f.FieldType == typeof(GameObject) || f.FieldType == typeof(Transform) || f.FieldType == typeof(GameObject[]);
		BlankChildren(holder, BlankLookups(owner).Where(l => l.m_On == f.Name || (prefab && l.m_On == "*")));
		// A field of a plain serializable class: the scripts of the object that holds it copy it and look up in the copies.
		if (prefab && !typeof(Component).IsAssignableFrom(owner))
			foreach (MonoBehaviour mb in scene.GetComponents<MonoBehaviour>())
				if (mb.GetType().Assembly == owner.Assembly) BlankChildren(holder, BlankLookups(mb.GetType()).Where(l => l.m_On == "*"));
		// A class of the game that the owner hands the field's object to (a call taking it) looks up its names in it too.
		foreach (Type to in BlankHandedTo(owner, f.Name))
		{
			BlankChildren(holder, BlankLookups(to).Where(l => l.m_On == "*"));
			foreach (KeyValuePair<string, List<Type>> kv in TakenComponents(to))
				if (kv.Key.Length > 0 && kv.Value != null)
					foreach (Type taken in kv.Value)
						if (IsPlaceholderType(taken) && holder.GetComponent(taken) == null) holder.AddComponent(taken);
		}
	}

	/** Each method of a class and its base classes of the game's assembly, with its IL. */
	static IEnumerable<KeyValuePair<MethodBase, byte[]>> BlankBodies(Type owner)
	{
		for (Type t = owner; t != null && t.Assembly == typeof(CSceneList).Assembly; t = t.BaseType)
			foreach (MethodBase m in t.GetMethods(kFields))
			{
				MethodBody body = null;
				try { body = m.GetMethodBody(); } catch (Exception) { }
				if (body != null) yield return new KeyValuePair<MethodBase, byte[]>(m, body.GetILAsByteArray());
			}
	}

	/** The game's classes (other than the owner's own) whose methods the owner's code calls with a field's object. */
	static List<Type> BlankHandedTo(Type owner, string field)
	{
		List<Type> to = new List<Type>();
		foreach (KeyValuePair<MethodBase, byte[]> code in BlankBodies(owner))
		{
			MethodBase m = code.Key;
			byte[] il = code.Value;
			for (int i = 1; i + 4 < il.Length; i++)
			{
				if (il[i] != 0x7B || il[i - 1] != 0x02 || FieldName(m.Module, il, i + 1) != field) continue;
				for (int j = i + 5; j + 4 < il.Length && j < i + 40; j++)
				{
					MethodBase callee = il[j] == 0x28 || il[j] == 0x6F ? Resolve(m.Module, il, j + 1) : null;
					if (callee == null) continue;
					Type d = callee.DeclaringType;
					if (d != null && d.Assembly == owner.Assembly && !d.IsAssignableFrom(owner) && !typeof(Component).IsAssignableFrom(d) && d != typeof(GameObjectExtensions)
						&& Array.Exists(callee.GetParameters(), p => p.ParameterType == typeof(GameObject)) && !to.Contains(d)) to.Add(d);
					break;
				}
			}
		}
		return to;
	}

	/** Whether a class's code reaches the parent of a field's object (m_X.transform.parent, as CHome hides its present
	 *  badge's parent): that field's blank then sits under a blank parent of its own, not on the class's object. */
	static bool BlankReachesParent(Type owner, string field)
	{
		foreach (KeyValuePair<MethodBase, byte[]> code in BlankBodies(owner))
		{
			MethodBase m = code.Key;
			byte[] il = code.Value;
			for (int i = 1; i + 4 < il.Length; i++)
			{
				if (il[i] != 0x7B || il[i - 1] != 0x02 || FieldName(m.Module, il, i + 1) != field) continue;
				for (int j = i + 5; j + 4 < il.Length && j <= i + 20 && (il[j] == 0x28 || il[j] == 0x6F); j += 5)
				{
					MethodBase step = Resolve(m.Module, il, j + 1);
					if (step == null || (step.Name != "get_gameObject" && step.Name != "get_transform" && step.Name != "get_parent")) break;
					if (step.Name == "get_parent") return true;
				}
			}
		}
		return false;
	}

	/** Whether the field whose token is at il[at] is a component's own (whose fields its code reaches, BlankTaken). */
	static bool BlankHolder(Module module, byte[] il, int at)
	{
		try { return typeof(Component).IsAssignableFrom(module.ResolveField(BitConverter.ToInt32(il, at)).DeclaringType); } catch (Exception) { return false; }
	}

	/** What a component's code takes from a field of one of its serializable class fields (this.f.B.GetComponent<T>(),
	 *  key "f.B") sits on that field's blank. */
	static void BlankTaken(Dictionary<string, List<Type>> taken, FieldInfo f, object value)
	{
		foreach (KeyValuePair<string, List<Type>> kv in taken)
		{
			FieldInfo inner = kv.Key.StartsWith(f.Name + ".") && kv.Value != null ? value.GetType().GetField(kv.Key.Substring(f.Name.Length + 1)) : null;
			object v = inner != null ? inner.GetValue(value) : null;
			GameObject at = v is Component ? ((Component)v).gameObject : v as GameObject;
			if (at != null)
				foreach (Type w in kv.Value)
					if (at.GetComponent(w) == null) at.AddComponent(w);
		}
	}

	/** How many entries a class's code reads from its array or list field: the highest constant index plus one, or the
	 *  constant that bounds a loop whose counter indexes it (CStoryTop.Setup's "i < 4"); 0 when the code gives none. */
	static int BlankCount(Type owner, string field)
	{
		int count = 0;
		foreach (KeyValuePair<MethodBase, byte[]> code in BlankBodies(owner))
		{
			MethodBase m = code.Key;
			byte[] il = code.Value;
			List<int> counters = new List<int>();
			for (int i = 1; i + 6 < il.Length; i++)
			{
				if (il[i] != 0x7B || il[i - 1] != 0x02 || FieldName(m.Module, il, i + 1) != field) continue;
				int p = i + 5, len, value;
				if (BlankConst(il, p, out value, out len) && BlankIndexes(il, p + len, m.Module)) count = Math.Max(count, value + 1);
				else if (BlankLocal(il, p, out value, out len) && BlankIndexes(il, p + len, m.Module)) counters.Add(value);
				else if (il[p] == 0x02 && p + 6 < il.Length && il[p + 1] == 0x7B && BlankIndexes(il, p + 6, m.Module)) count = Math.Max(count, BlankStored(owner, BitConverter.ToInt32(il, p + 2)) + 1);
			}
			for (int i = 0; i + 3 < il.Length; i++)
			{
				int local, k, len1, len2;
				if (!BlankLocal(il, i, out local, out len1) || !counters.Contains(local) || !BlankConst(il, i + len1, out k, out len2)) continue;
				int b = i + len1 + len2;
				if (b < il.Length && (il[b] == 0x32 || il[b] == 0x3F || il[b] == 0x37 || il[b] == 0x44 || (il[b] == 0xFE && b + 1 < il.Length && il[b + 1] == 0x04))) count = Math.Max(count, k);
			}
			foreach (int v in counters) count = Math.Max(count, BlankFilled(owner, m.Module, il, v));
		}
		return Math.Min(count, 64);
	}

	/** The entries a blank holds, for a loop whose counter indexes the field and is bounded by the length of the array that a call returns
	 *  (CCostumeThumbList's "v < infos.Length", infos = m_CosListSort.SetUpSort()): the array is as long as a list of the
	 *  callee's class (SetUpSort reads m_CategoryList.Count), so the field holds as many entries as the owner's code adds
	 *  to that list through the callee's methods, each constant (a category) once (SetupSortItem's AddCategoryList). */
	static int BlankFilled(Type owner, Module module, byte[] il, int counter)
	{
		int count = 0, c, x, len1, len2;
		for (int i = 0; i + 3 < il.Length; i++)
			if (BlankLocal(il, i, out c, out len1) && c == counter && BlankLocal(il, i + len1, out x, out len2) && il[i + len1 + len2] == 0x8E) count = Math.Max(count, BlankFilledArray(owner, module, il, x));
		return count;
	}

	/** How long the array in local x is when it is what a call returns (BlankFilled); 0 when the code gives no count. */
	static int BlankFilledArray(Type owner, Module module, byte[] il, int x)
	{
		int count = 0, s;
		for (int k = 5; k + 1 < il.Length; k++)
		{
			s = il[k] >= 0x0A && il[k] <= 0x0D ? il[k] - 0x0A : il[k] == 0x13 ? il[k + 1] : -1;
			MethodInfo call = s == x && (il[k - 5] == 0x6F || il[k - 5] == 0x28) ? Resolve(module, il, k - 4) as MethodInfo : null;
			if (call == null || !call.ReturnType.IsArray || call.GetMethodBody() == null) continue;
			byte[] body = call.GetMethodBody().GetILAsByteArray();
			List<MethodBase> adders = new List<MethodBase>();
			for (int j = 1; j + 10 < body.Length; j++)
			{
				MethodBase get = body[j - 1] == 0x02 && body[j] == 0x7B && body[j + 5] == 0x6F ? Resolve(call.Module, body, j + 6) : null;
				if (get == null || get.Name != "get_Count") continue;
				int list = BitConverter.ToInt32(body, j + 1);
				Type listType = call.Module.ResolveField(list).FieldType;
				foreach (MethodInfo a in call.DeclaringType.GetMethods(kFields))
				{
					byte[] ail = a.GetMethodBody() != null ? a.GetMethodBody().GetILAsByteArray() : new byte[0];
					for (int n = 1; n + 9 < ail.Length && !adders.Contains(a); n++)
						if (ail[n - 1] == 0x02 && ail[n] == 0x7B && BitConverter.ToInt32(ail, n + 1) == list)
							for (int e = n + 5; e + 4 < ail.Length && e < n + 64; e++)
							{
								MethodBase on = ail[e] == 0x6F ? Resolve(a.Module, ail, e + 1) : null;
								if (on == null || on.DeclaringType != listType) continue;
								if (on.Name == "Add") adders.Add(a);
								break;
							}
				}
			}
			// Each entry that the owner adds by a constant (a category) counts once, whichever branch adds it.
			HashSet<string> added = new HashSet<string>();
			for (Type t = owner; adders.Count > 0 && t != null && t.Assembly == typeof(CSceneList).Assembly; t = t.BaseType)
				foreach (MethodBase m in t.GetMethods(kFields))
				{
					byte[] mil = m.GetMethodBody() != null ? m.GetMethodBody().GetILAsByteArray() : new byte[0];
					for (int n = 5, value, len; n + 4 < mil.Length; n++)
						if ((mil[n] == 0x6F || mil[n] == 0x28) && adders.Contains(Resolve(m.Module, mil, n + 1)))
							added.Add(BlankConst(mil, n - 1, out value, out len) || BlankConst(mil, n - 2, out value, out len) && len == 2 ? value.ToString() : m.Name + n);
				}
			count = Math.Max(count, added.Count);
		}
		return count;
	}

	/** The entries a blank holds, for a part's array that its method walks together with an array parameter (CPopupSort.Entry's m_PopupList[i]
	 *  and a_Param[i]): when the holder's code hands that method an array whose length BlankFilledArray gives (the
	 *  costume list's sort entries), the part's array holds as many entries. Runs after BlankPassed, on what it left empty. */
	static void BlankPaired(Type holder, string field, Component part)
	{
		foreach (FieldInfo a in part.GetType().GetFields(kFields))
		{
			if (!a.IsPublic || !a.FieldType.IsArray || (a.GetValue(part) != null && ((Array)a.GetValue(part)).Length > 0)) continue;
			List<MethodBase> pairs = new List<MethodBase>();
			foreach (MethodInfo m in part.GetType().GetMethods(kFields))
			{
				byte[] il = m.GetMethodBody() != null ? m.GetMethodBody().GetILAsByteArray() : new byte[0];
				int v, w, len, len2;
				for (int i = 1; i + 8 < il.Length; i++)
					if (il[i - 1] == 0x02 && il[i] == 0x7B && FieldName(m.Module, il, i + 1) == a.Name && BlankLocal(il, i + 5, out v, out len) && BlankIndexes(il, i + 5 + len, m.Module))
						for (int j = 0; j + 3 < il.Length && !pairs.Contains(m); j++)
							if (il[j] == 0x03 && BlankLocal(il, j + 1, out w, out len2) && w == v && BlankIndexes(il, j + 1 + len2, m.Module)) pairs.Add(m);
			}
			// An overload that hands its array on (Entry(a_Param, a_onClick) calling Entry(a_Param)) pairs too.
			foreach (MethodInfo m in part.GetType().GetMethods(kFields))
			{
				byte[] il = m.GetMethodBody() != null ? m.GetMethodBody().GetILAsByteArray() : new byte[0];
				for (int i = 0; i + 6 < il.Length && !pairs.Contains(m); i++)
					if (il[i] == 0x02 && il[i + 1] == 0x03 && (il[i + 2] == 0x28 || il[i + 2] == 0x6F) && pairs.Contains(Resolve(m.Module, il, i + 3))) pairs.Add(m);
			}
			int count = 0;
			for (Type t = holder; pairs.Count > 0 && t != null && t.Assembly == typeof(CSceneList).Assembly; t = t.BaseType)
				foreach (MethodBase m in t.GetMethods(kFields))
				{
					byte[] il = m.GetMethodBody() != null ? m.GetMethodBody().GetILAsByteArray() : new byte[0];
					int x, len;
					for (int i = 1; i + 8 < il.Length; i++)
						if (il[i - 1] == 0x02 && il[i] == 0x7B && FieldName(m.Module, il, i + 1) == field && BlankLocal(il, i + 5, out x, out len))
							for (int e = i + 5 + len; e + 4 < il.Length && e < i + 16; e++)
								if (il[e] == 0x6F && pairs.Contains(Resolve(m.Module, il, e + 1))) { count = Math.Max(count, BlankFilledArray(holder, m.Module, il, x)); break; }
				}
			if (count > 0) a.SetValue(part, Array.CreateInstance(a.FieldType.GetElementType(), Math.Min(count, 64)));
		}
	}

	/** The entries a blank holds, for a part's array that its own code indexes by a method's parameter (CPopupSort's m_PopupList[a_index]): it
	 *  holds as many entries as the highest constant that the holder's code passes to that method on the part's field,
	 *  plus one (CChallenge's three sort lists); a holder that passes none leaves it empty. */
	static void BlankPassed(Type holder, string field, Component part)
	{
		foreach (FieldInfo a in part.GetType().GetFields(kFields))
		{
			if (!a.IsPublic || !a.FieldType.IsArray || (a.GetValue(part) != null && ((Array)a.GetValue(part)).Length > 0)) continue;
			List<MethodBase> indexers = new List<MethodBase>();
			foreach (MethodInfo m in part.GetType().GetMethods(kFields))
			{
				byte[] il = m.GetMethodBody() != null ? m.GetMethodBody().GetILAsByteArray() : new byte[0];
				for (int i = 1; i + 6 < il.Length; i++)
					if (il[i - 1] == 0x02 && il[i] == 0x7B && il[i + 5] == 0x03 && FieldName(m.Module, il, i + 1) == a.Name && BlankIndexes(il, i + 6, m.Module)) { indexers.Add(m); break; }
			}
			int count = 0, value, len;
			for (Type t = holder; indexers.Count > 0 && t != null && t.Assembly == typeof(CSceneList).Assembly; t = t.BaseType)
				foreach (MethodBase m in t.GetMethods(kFields))
				{
					byte[] il = m.GetMethodBody() != null ? m.GetMethodBody().GetILAsByteArray() : new byte[0];
					for (int i = 1; i + 6 < il.Length; i++)
						if (il[i - 1] == 0x02 && il[i] == 0x7B && FieldName(m.Module, il, i + 1) == field && BlankConst(il, i + 5, out value, out len)
							&& i + len + 9 < il.Length && (il[i + 5 + len] == 0x6F || il[i + 5 + len] == 0x28) && indexers.Contains(Resolve(m.Module, il, i + 6 + len))) count = Math.Max(count, value + 1);
				}
			if (count > 0) a.SetValue(part, Array.CreateInstance(a.FieldType.GetElementType(), Math.Min(count, 64)));
		}
	}

	/** The highest constant that a class's code stores in the field of token (an index field: this.a[this.i]); -1 for none. */
	static int BlankStored(Type owner, int token)
	{
		int stored = -1, value, len;
		for (Type t = owner; t != null && t.Assembly == typeof(CSceneList).Assembly; t = t.BaseType)
			foreach (MethodBase m in t.GetMethods(kFields))
			{
				byte[] il = m.GetMethodBody() != null ? m.GetMethodBody().GetILAsByteArray() : new byte[0];
				for (int k = 0; k + 6 < il.Length; k++)
					if (BlankConst(il, k, out value, out len) && k + len + 4 < il.Length && il[k + len] == 0x7D && BitConverter.ToInt32(il, k + len + 1) == token) stored = Math.Max(stored, value);
			}
		return stored;
	}

	static bool BlankLocal(byte[] il, int at, out int local, out int len)
	{
		local = il[at] >= 0x06 && il[at] <= 0x09 ? il[at] - 0x06 : il[at] == 0x11 && at + 1 < il.Length ? il[at + 1] : -1;
		len = il[at] == 0x11 ? 2 : 1;
		return local >= 0;
	}

	static bool BlankConst(byte[] il, int at, out int value, out int len)
	{
		value = -1; len = 1;
		if (il[at] >= 0x16 && il[at] <= 0x1E) value = il[at] - 0x16;
		else if (il[at] == 0x1F && at + 1 < il.Length) { value = (sbyte)il[at + 1]; len = 2; }
		else if (il[at] == 0x20 && at + 4 < il.Length) { value = BitConverter.ToInt32(il, at + 1); len = 5; }
		return value >= 0;
	}

	/** Whether the instruction at il[at] reads an entry (ldelem, ldelema, a list's get_Item). */
	static bool BlankIndexes(byte[] il, int at, Module module)
	{
		if (at >= il.Length) return false;
		if (il[at] == 0x8F || (il[at] >= 0x90 && il[at] <= 0x9A) || il[at] == 0xA3) return true;
		MethodBase get = il[at] == 0x6F && at + 4 < il.Length ? Resolve(module, il, at + 1) : null;
		return get != null && get.Name == "get_Item";
	}

	/** What a scene's scripts find in the scene by a literal name (GameObject.Find) and the scene does not hold is a blank
	 *  object of the scene, with the component taken from it (CScriptViewer's "FileDialog", its FileDialogMain). */
	static void BlankSceneObjects(GameObject scene)
	{
		foreach (MonoBehaviour mb in scene.GetComponentsInChildren<MonoBehaviour>(true))
			foreach (BlankLookup l in BlankLookups(mb.GetType()).Where(l => l.m_On == "#" && !l.m_Name.Contains("/")).ToArray())
				if (GameObject.Find(l.m_Name) == null)
				{
					GameObject found = new GameObject(l.m_Name);
					found.SetActive(false);
					StandInHost.BlankMark(found);
					if (l.m_Taken != null) FillPlaceholders(found, found.AddComponent(l.m_Taken));
					found.SetActive(true);
				}
	}

	/** Every name that the game's code looks up in an object handed to it (a loaded or copied prefab, a model). */
	static List<BlankLookup> BlankHanded()
	{
		if (s_BlankHanded == null)
		{
			s_BlankHanded = new List<BlankLookup>();
			foreach (Type t in typeof(CSceneList).Assembly.GetTypes())
				if (!t.Name.Contains("<"))
					foreach (BlankLookup l in BlankLookups(t))
					{
						// A name built from a loop's counter (BlankNumbered) stays with its class's own blanks: others' ids are numbers too.
						if (l.m_Name.Substring(l.m_Name.LastIndexOf('/') + 1).All(char.IsDigit)) continue;
						if ((l.m_On == "*" || (l.m_On != "" && l.m_On != "#" && !typeof(Component).IsAssignableFrom(t))) && !s_BlankHanded.Exists(h => h.m_Name == l.m_Name && h.m_Taken == l.m_Taken)) s_BlankHanded.Add(l);
					}
			// What a class that is not a component takes from the objects handed to it (kept in its fields) sits on the blank itself.
			foreach (Type t in typeof(CSceneList).Assembly.GetTypes())
				if (!t.Name.Contains("<") && !typeof(Component).IsAssignableFrom(t) && t.IsClass && !t.IsGenericTypeDefinition)
					foreach (KeyValuePair<string, List<Type>> kv in TakenComponents(t))
						if (kv.Key.Length > 0 && kv.Value != null)
							foreach (Type taken in kv.Value)
								if (IsPlaceholderType(taken) && !s_BlankHanded.Exists(h => h.m_Name == "" && h.m_Taken == taken)) s_BlankHanded.Add(new BlankLookup { m_On = "*", m_Name = "", m_Taken = taken });
		}
		return s_BlankHanded;
	}

	/** Gives a blank object the children (blank, with the components taken from them) that the lookups name. */
	static void BlankChildren(GameObject go, IEnumerable<BlankLookup> lookups, HashSet<string> skip = null)
	{
		StandInHost.BlankMark(go);
		foreach (BlankLookup l in lookups)
		{
			if (skip != null && skip.Contains(l.m_Name.Split('/')[0])) continue;
			GameObject at = go;
			foreach (string part in l.m_Name.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform found = at.transform.Find(part);
				at = found != null ? found.gameObject : Child(at, part);
				StandInHost.BlankMark(at);
			}
			// The component taken from it, its own empty engine and UI fields blank (a sprite's atlas).
			if (l.m_Taken != null && at.GetComponent(l.m_Taken) == null) FillPlaceholders(at, at.AddComponent(l.m_Taken), kTakenDepth);
			// A renderer that the code finds by its name (BlankSearched) has a blank material, whose blank texture measures the
			// sheet that the code cuts it into (BlankSheet).
			Renderer drawn = l.m_Taken != null && typeof(Renderer).IsAssignableFrom(l.m_Taken) ? (Renderer)at.GetComponent(l.m_Taken) : null;
			if (drawn != null && drawn.sharedMaterial == null) drawn.sharedMaterial = new Material((Shader)null) { name = at.name, mainTexture = new Texture2D(BlankSheet(), BlankSheet()) };
			// A found object that the code takes no component from is a container or a template that it hands on.
			// It holds no second object of a name under which the holder's code looks up numbers (FindDeep would find that one).
			if (at != go && l.m_Taken == null && lookups != s_BlankHanded) BlankChildren(at, BlankHanded(), new HashSet<string>(lookups.Where(o => o.m_Name.Contains("/") && o.m_Name.Substring(o.m_Name.LastIndexOf('/') + 1).All(char.IsDigit)).Select(o => o.m_Name.Split('/')[0])));
		}
	}

	/** A story scene's windows hold what CTextWindow, CSelectWindow and a choice take from the objects the scene hands them
	 *  by name or by field: the text window's grid of TEXT_LINE_MAX line labels and its speaker label (named by the scene's
	 *  fields) and its escape icon's tweens, the select window's animation and choice grid, and the choice's script and
	 *  label (the choice is a prefab). */
	static void BlankTextWindows(CAdventureBase adv)
	{
		GameObject grid = Child(adv.m_TextWindowObj, adv.m_TextRootName);
		grid.AddComponent<UIGrid>();
		for (int i = 0; i < (int)typeof(CAdventureBase).GetField("TEXT_LINE_MAX", BindingFlags.NonPublic | BindingFlags.Static).GetRawConstantValue(); i++) Child(grid, "TextLine" + i).AddComponent<UILabel>();
		Child(adv.m_TextWindowObj, adv.m_SpeakerTextName).AddComponent<UILabel>();
		GameObject icon = adv.m_TextWindowObj.FindDeep("Window", true).FindDeep("EscapeIcon", true);
		foreach (Type tween in new Type[] { typeof(TweenScale), typeof(TweenAlpha) }) if (icon.GetComponent(tween) == null) icon.AddComponent(tween);
		if (adv.m_SelectWindowObj.GetComponent<CWindowBase>() == null) adv.m_SelectWindowObj.AddComponent<CWindowBase>();
		GameObject anchor = adv.m_SelectWindowObj.FindDeep("ChoicesAnchor", true);
		if (anchor.GetComponent<UIGrid>() == null) anchor.AddComponent<UIGrid>();
		adv.m_ChoicesObj.SetActive(false);
		FillPlaceholders(adv.m_ChoicesObj, adv.m_ChoicesObj.AddComponent<CSelectWindowChoices>());
	}

	static int BlankMotionMax()
	{
		if (s_BlankMotionMax < 0)
			foreach (string file in Directory.GetFiles(Path.Combine(StandInHost.ResourcesPath, "Data", "Table"), "*.json"))
				foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(File.ReadAllText(file), "\"(?:MotionID|MotID)\"\\s*:\\s*(\\d+)"))
					s_BlankMotionMax = Math.Max(s_BlankMotionMax, int.Parse(m.Groups[1].Value));
		return s_BlankMotionMax;
	}

	// ---- lengths from the game's data (a live's song and its camera motion last play_seconds) ----

	/** The song rows (mst_music) with their character rows (mst_music_chr_resource, when loaded). */
	static IEnumerable<KeyValuePair<CMstMusic.CMstMusicData, CMstMusicCharacterResource.CMstMusicCharacterData>> SongRows()
	{
		CTableManager tables = UnityEngine.Object.FindObjectOfType<CTableManager>();
		if (tables == null || tables.m_MstMusic == null || tables.m_MstMusic.mst_music == null) yield break;
		foreach (CMstMusic.CMstMusicData song in tables.m_MstMusic.mst_music)
		{
			yield return new KeyValuePair<CMstMusic.CMstMusicData, CMstMusicCharacterResource.CMstMusicCharacterData>(song, null);
			if (tables.m_MstMusicChrRes != null && tables.m_MstMusicChrRes.mst_music_character_resource != null)
				foreach (CMstMusicCharacterResource.CMstMusicCharacterData row in tables.m_MstMusicChrRes.mst_music_character_resource)
					if (row.mst_music_id == song.id) yield return new KeyValuePair<CMstMusic.CMstMusicData, CMstMusicCharacterResource.CMstMusicCharacterData>(song, row);
		}
	}

	/** A song's cue (its sound pack, or its character row's, and its bgm cue) lasts the song's play_seconds (ms). */
	static long SongCueLength(int file, int cue)
	{
		foreach (KeyValuePair<CMstMusic.CMstMusicData, CMstMusicCharacterResource.CMstMusicCharacterData> row in SongRows())
			if (row.Key.bgm_resource_id == cue && (row.Value != null ? row.Value.sound_pack_resource_id : row.Key.sound_pack_resource_id) == file) return row.Key.play_seconds * 1000L;
		return 0;
	}

	/** A blank motion controller (category 6) that a song's character row names for its camera gets a clip of the song's
	 *  play_seconds, which its default state plays. */
	static void SongLength(UnityEngine.Object blank, string path)
	{
		RuntimeAnimatorController controller = blank as RuntimeAnimatorController;
		CResourceManager resources = UnityEngine.Object.FindObjectOfType<CResourceManager>();
		if (controller == null || resources == null) return;
		foreach (KeyValuePair<CMstMusic.CMstMusicData, CMstMusicCharacterResource.CMstMusicCharacterData> row in SongRows())
			if (row.Value != null && resources.GetResourceName(6, row.Value.motion_camera_resource_id) == Path.GetFileName(path))
			{
				controller.animationClips = new AnimationClip[] { new AnimationClip { name = controller.name, length = row.Key.play_seconds } };
				return;
			}
	}

	// ---- a user's taps on a live's notes (--tap) ----

	/** The song frames (the live's song clock, CMusicSoundManager.GetFrame, 30 a second as the chart's) of the user's taps, and the
	 *  button pressed by the last tap (released on the next frame). */
	static readonly List<int> s_Taps = new List<int>();
	static GameObject s_Pressed;
	static CNoteButtonBase s_PressedNote;

	/** A tap of --tap, as Unity and NGUI give it: once the live's song reaches the tap's frame, a touch at the place of the
	 *  note that is due (the nearest to its just frame of those that take a press) is read through Input, and the object
	 *  under it (the note's button) gets NGUI's press, then its release on the next frame. */
	static void LiveTaps(int frame)
	{
		CMusicMainReboot live = s_SceneMain != null ? s_SceneMain.GetComponent<CMusicMainReboot>() : null;
		if (s_Pressed != null)
		{
			s_Pressed.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			s_Pressed = null;
			Input.SetTouches();
			// What the game made of the tap: the note's judgement, and the combo and score that the HUD's digits show.
			CMusicPartsManager parts = live != null ? (CMusicPartsManager)FindField(typeof(CMusicMainReboot), "m_MusicPartsManager").GetValue(live) : null;
			if (parts != null) Console.WriteLine("[player] frame " + frame + ": note " + s_PressedNote.m_RootObj.name + " judged " + (CMusicJudge.eJUDGE)s_PressedNote.m_JudgeResult + ", combo " + parts.GetCombo.NowCombo + ", score " + parts.GetScore.NowScore);
		}
		if (live == null || s_Taps.Count == 0) return;
		CMusicSoundManager sound = (CMusicSoundManager)FindField(typeof(CMusicMainReboot), "m_MusicSoundManager").GetValue(live);
		CMusicNoteManager notes = (CMusicNoteManager)FindField(typeof(CMusicMainReboot), "m_MusicNoteManager").GetValue(live);
		int song = sound.GetFrame();
		if (!sound.IsPlay || song < s_Taps[0] || notes.Mode == null) return;
		s_Taps.RemoveAt(0);
		CNoteButtonBase due = null;
		foreach (CNoteButtonBase note in (CNoteButtonBase[])FindField(typeof(CModeBase), "m_NoteList").GetValue(notes.Mode))
			if (note.m_RootObj != null && note.m_RootObj.activeInHierarchy && note.m_RootObj.GetComponentInChildren<BoxCollider2D>() is BoxCollider2D box && box.enabled
				&& (due == null || Math.Abs(note.m_NoteData.m_StartJustFrame - song) < Math.Abs(due.m_NoteData.m_StartJustFrame - song)))
				due = note;
		Console.WriteLine("[player] frame " + frame + ": tap at song frame " + song + (due != null ? " on note " + due.m_RootObj.name + " (just frame " + due.m_NoteData.m_StartJustFrame + ")" : " on no note"));
		if (due == null) return;
		// The note's place on the screen, read back through the note's own flipped 1136x640 space.
		float w = Math.Max(Screen.width, Screen.height), h = Math.Min(Screen.width, Screen.height);
		Vector3 place = due.m_RootObj.transform.localPosition;
		Touch touch = new Touch { fingerId = 0, phase = TouchPhase.Began, position = new Vector2(w / 2f + place.x * w / 1136f, h / 2f + place.y * h / 640f) };
		Input.SetTouches(touch);
		s_PressedNote = due;
		s_Pressed = due.m_RootObj.GetComponentInChildren<UIEventTrigger>().gameObject;
		s_Pressed.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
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
			// A handler that takes a plain value (a category, a row's text) gets BUTTON: the value the tapped panel carries in the scene.
			if (call.parameters != null && call.parameters.Length == 1 && !typeof(UnityEngine.Object).IsAssignableFrom(call.parameters[0].expectedType)) call.parameters[0].value = button.name;
			// A handler that takes a row and its button gets both (a button of the screen itself has no row).
			if (call.parameters != null && call.parameters.Length == 2) { call.parameters[1].obj = button; call.parameters[0].obj = button.transform.parent != handler.transform ? button.transform.parent.gameObject : null; }
			// In a list the row is the grid's entry that holds the button (an idol's item holds its class thumbnails in "IdolThum").
			if (call.parameters != null && call.parameters.Length == 2)
				for (Transform t = button.transform.parent; t != null && t != handler.transform; t = t.parent)
					if (t.parent != null && t.parent.GetComponent<UIGrid>() != null) { call.parameters[0].obj = t.gameObject; break; }
			ui.onClick.Add(call);
		}
		button.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}

	/** A user's drag (--drag FROM>TO, each a scene object: NAME or NAME/CHILD/...): FROM is pressed and dragged as NGUI drags
	 *  it (a costume icon's drag item drags a clone of it, as the scene's file sets it), dropped on TO (OnDrop) and released. */
	static void Drag(int frame, string what)
	{
		string[] ends = what.Split('>');
		GameObject[] found = ends.Select(e => { GameObject go = s_SceneMain.FindDeep(e.Split('/')[0]); Transform t = go != null ? go.transform.Find(e.Substring(e.Split('/')[0].Length).TrimStart('/')) : null; return e.Contains("/") ? (t != null ? t.gameObject : null) : go; }).ToArray();
		Console.WriteLine("[player] frame " + frame + ": drag " + what + (found[0] != null && found[1] != null ? "" : " (nothing)"));
		if (found[0] == null || found[1] == null) return;
		CDragDropItemCosCustom item = found[0].GetComponent<CDragDropItemCosCustom>();
		if (item != null) item.cloneOnDrag = true;
		Transform parent = found[0].transform.parent;
		int count = parent.childCount;
		found[0].SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		found[0].SendMessage("OnDragStart", SendMessageOptions.DontRequireReceiver);
		GameObject dragged = parent.childCount > count ? parent.GetChild(parent.childCount - 1).gameObject : found[0];
		found[1].SendMessage("OnDrop", dragged, SendMessageOptions.DontRequireReceiver);
		dragged.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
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
