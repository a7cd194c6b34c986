/*
 * Drives live play end to end through the game's own classes: tap judging and the score, combo and
 * input records it feeds, auto play over the chart file, chart and friend selection, the server
 * calls at live end and at retire, BGM cue length, the seeded random sequence and result-screen
 * totals. The helpers build master tables, saved music data, UI object trees and the parts, sound
 * and calc managers. SetupLive must run before notes are made, because each note takes its judge,
 * sound and calc objects. Singletons such as CSaveDataManager, CTableManager and CParamManager
 * keep state between tests, so most tests begin with StandInHost.Reset. The network tests put host
 * settings back in a finally block.
 */
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class LiveTests
{
	private static CMusicParameter MusicData()
	{
		// The saved music data is one shared object: SetupLive fills it, the calc manager's
		// results are asserted on it, and tests read them back through here.
		return CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>( CSaveDataManager.eDATA_TYPE.eMUSIC_DATA );
	}

	/// <summary>A stand-in for a prefab: a root with an Animator and named children carrying the given component.</summary>
	private static GameObject Ui<T>( string a_Name, params string[] a_Children ) where T : Component
	{
		// Each child gets one T component and the root an Animator; called with no child names it
		// yields just the root, as the two skill buttons use.
		GameObject root = new GameObject( a_Name );
		root.AddComponent<Animator>();
		foreach( string name in a_Children )
		{
			GameObject child = new GameObject( name );
			// Parenting under the root is what lets a lookup through the root's transform, such as
			// gauge.transform.Find in SetupLive, reach the child by name.
			child.transform.parent = root.transform;
			child.AddComponent<T>();
		}
		return root;
	}

	/// <summary>
	/// Makes an empty named object under a parent and returns it, so the caller adds whatever
	/// component that part needs.
	/// </summary>
	private static GameObject Child( GameObject a_Parent, string a_Name )
	{
		GameObject child = new GameObject( a_Name );
		child.transform.parent = a_Parent.transform;
		return child;
	}

	/// <summary>The parts of a tap note prefab that CNoteButtonBase.Setup and CNoteTap.SetupTapNote look up.</summary>
	private static GameObject TapNotePrefab( string a_Name )
	{
		GameObject root = new GameObject( a_Name );
		root.AddComponent<Animator>();
		Child( root, "HitObj" ).AddComponent<UISprite>();
		Child( root, "CircleObj" ).AddComponent<Animator>();
		Child( root, "BackIcon" ).AddComponent<UISprite>();
		GameObject button = Child( root, "Button" );
		button.AddComponent<BoxCollider2D>();
		button.AddComponent<UIEventTrigger>();
		UISprite judge = Child( root, "Judge" ).AddComponent<UISprite>();
		// The judge sprite's atlas gets one entry per judge name, so a lookup of any of the four
		// names finds sprite data.
		judge.atlas = new GameObject( "JudgeAtlas" ).AddComponent<UIAtlas>();
		foreach( string name in new string[] { "miss", "good", "great", "perfect" } )
		{
			UISpriteData data = new UISpriteData();
			data.name = name;
			judge.atlas.spriteList.Add( data );
		}
		return root;
	}

	/// <summary>
	/// Fills the master tables a live reads with the fewest rows that let a tap score: one input
	/// kind, four judge corrections, one combo band, one fan gauge add row and five gauge levels,
	/// the last two keyed on music 1, style 1, difficulty 1.
	/// </summary>
	private static void SetLiveTables()
	{
		CTableManager tables = CMonoSingleton<CTableManager>.Instance;
		tables.m_MstInputKind = new CMstInputKind();
		tables.m_MstInputKind.mst_input_kind = new CMstInputKind.CMstInputKindData[] { new CMstInputKind.CMstInputKindData() };
		tables.m_MstInputKind.mst_input_kind[0].id = 1;
		tables.m_MstInputKind.mst_input_kind[0].name = "タップ";

		// Judge ids run PERFECT 1, GREAT 2, GOOD 3, MISS 4 (CMusicJudge.GetJudgeCoeff reads 4 - judge).
		tables.m_MstJudgeCorrection = new CMstJudgeCorrection();
		// Worked: i = 1 gives judge id 2 (GREAT) with correction 80, so a GREAT on a score_base of
		// 1000 adds 800.
		int[] correction = { 100, 80, 50, 0 };
		tables.m_MstJudgeCorrection.mst_judge_correction = new CMstJudgeCorrection.CMstJudgeCorrectionData[4];
		for( int i = 0; i < 4; i++ )
		{
			tables.m_MstJudgeCorrection.mst_judge_correction[i] = new CMstJudgeCorrection.CMstJudgeCorrectionData();
			tables.m_MstJudgeCorrection.mst_judge_correction[i].mst_judge_id = i + 1;
			tables.m_MstJudgeCorrection.mst_judge_correction[i].correction = correction[i];
		}

		tables.m_MstComboCorrection = new CMstComboCorrection();
		tables.m_MstComboCorrection.mst_combo_correction = new CMstComboCorrection.CMstComboCorrectionData[] { new CMstComboCorrection.CMstComboCorrectionData() };
		tables.m_MstComboCorrection.mst_combo_correction[0].combo_lower_limit = 1;
		tables.m_MstComboCorrection.mst_combo_correction[0].combo_upper_limit = 9999;
		tables.m_MstComboCorrection.mst_combo_correction[0].correction = 100;

		tables.m_MstComboFanGaugeAdd = new CMstComboFanGaugeAdd();
		tables.m_MstComboFanGaugeAdd.mst_combo_fan_gauge_add = new CMstComboFanGaugeAdd.CMstComboFanGaugeAddData[] { new CMstComboFanGaugeAdd.CMstComboFanGaugeAddData() };
		CMstComboFanGaugeAdd.CMstComboFanGaugeAddData add = tables.m_MstComboFanGaugeAdd.mst_combo_fan_gauge_add[0];
		add.mst_music_id = 1; add.mst_style_id = 1; add.mst_rhythm_difficulty_id = 1;
		add.start_combo = 1; add.end_combo = 9999; add.add_value = 10;

		tables.m_MstFanGaugeLevel = new CMstFanGaugeLevel();
		tables.m_MstFanGaugeLevel.mst_fan_gauge_level = new CMstFanGaugeLevel.CMstFanGaugeLevelData[5];
		for( int i = 0; i < 5; i++ )
		{
			CMstFanGaugeLevel.CMstFanGaugeLevelData level = new CMstFanGaugeLevel.CMstFanGaugeLevelData();
			level.mst_music_id = 1; level.mst_style_id = 1; level.mst_rhythm_difficulty_id = 1;
			// Levels are bands of 100 with no gaps: level 0 covers 0 to 99, level 2 covers 200 to
			// 299, and level 4 ends at 499.
			level.level = i; level.low_fan_gauge_num = i * 100; level.up_fan_gauge_num = i * 100 + 99;
			tables.m_MstFanGaugeLevel.mst_fan_gauge_level[i] = level;
		}

		tables.m_MstCalculationParameter = new CMstCalculationParameter();
		// Left empty, so lookups into calculation parameters and skill details find no rows.
		tables.m_MstCalculationParameter.mst_calculation_parameter = new CMstCalculationParameter.CMstCalculationParameterData[0];
		tables.m_MstSkillDetail = new CMstSkillDetail();
		tables.m_MstSkillDetail.mst_skill_detail = new CMstSkillDetail.CMstSkillDetailData[0];
	}

	/// <summary>A live's song (music 1, style 1, difficulty 1) and the UI parts, sound and calc managers that judge its notes.</summary>
	private static CMusicCalcManager SetupLive( int a_NoteCount, out CMusicPartsManager parts, out CMusicSoundManager sound )
	{
		// Reset comes first so the tables and data set below are not mixed with what an earlier
		// test left.
		StandInHost.Reset();
		SetLiveTables();
		CMusicParameter music = MusicData();
		// Cleared before the ids and score_base are set, so these are the values the calc manager
		// is built over.
		music.Clear();
		music.mst_music_id = 1;
		music.mst_style_id = 1;
		// These ids match the keys of the fan gauge rows in SetLiveTables and the ids given to the
		// gauge setup below.
		music.mst_rhythm_difficulty_id = 1;
		// Every score asserted here is a multiple of this base: one PERFECT at combo correction
		// 100 adds 1000.
		music.score_base = 1000;
		CUserParameter user = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>( CSaveDataManager.eDATA_TYPE.eUSER_DATA );
		// Both user settings are zeroed so values left in the shared save data do not carry into
		// this live.
		user.judgeSeType = 0;
		user.tapTiming = 0;

		parts = new CMusicPartsManager();
		GameObject combo = Ui<UISprite>( "Combo", "One", "Two", "Three", "Four", "ComboEff", "skill_effect" );
		parts.GetCombo.Setup( combo );
		parts.GetScore.Setup( Ui<UISprite>( "Score", "one", "two", "three", "four", "five", "six", "seven", "eight", "nine", "ten" ) );
		GameObject gauge = Ui<UISprite>( "Gauge", "Gauge_Main", "Gauge_MainWhite", "Gauge_Effect", "Thumb", "Level1", "Level2", "Level3", "Level4" );
		gauge.AddComponent<UIProgressBar>();
		// The level label sits one level deeper, under Thumb, so it is added after the Ui call has
		// built Thumb.
		Child( gauge.transform.Find( "Thumb" ).gameObject, "Lv" ).AddComponent<UILabel>();
		CMusicGauge.stGaugeSetupParameter gaugeParam = new CMusicGauge.stGaugeSetupParameter();
		gaugeParam.m_RootObj = gauge;
		gaugeParam.m_MusicId = 1; gaugeParam.m_StyleId = 1; gaugeParam.m_DiffId = 1;
		parts.GetGauge.Setup( gaugeParam );
		CMusicSkillButton.stSkillButtonSetupParameter skillParam = new CMusicSkillButton.stSkillButtonSetupParameter();
		// One parameter object serves both skill buttons, with character id -1; only its root
		// object changes between the two Setup calls.
		skillParam.m_mst_character_id = -1;
		skillParam.m_RootObj = Ui<UISprite>( "Special" );
		parts.GetSpecialSkill.Setup( skillParam );
		skillParam.m_RootObj = Ui<UISprite>( "Friend" );
		parts.GetFriendSkill.Setup( skillParam );

		sound = new CMusicSoundManager();
		// The tests read the judge through calc.GetJudge, queue judged notes with
		// calc.AddJudgeList, and assert on score and combo after calc.Update.
		CMusicCalcManager calc = new CMusicCalcManager();
		CMusicCalcManager.stSetupParameter calcParam = new CMusicCalcManager.stSetupParameter();
		calcParam.m_PartsMgr = parts;
		calcParam.m_SkillParam = new CMusicSkill.stSetupParameter();
		// A fixed seed of 1 keeps the live's random draws the same on every run.
		calcParam.m_Seed = 1;
		calcParam.m_SoundMgr = sound;
		calcParam.m_SkillEffectMgr = new CMusicSkillEffectManager();
		// Each caller passes the number of notes it builds: 4, 1 or 8.
		calcParam.m_noteCount = a_NoteCount;
		calc.Setup( calcParam );
		return calc;
	}

	[Fact]
	public void TapsOnTimeEarlyLateAndNeverAreJudgedByTheChartsWindowsAndScoreAndComboFollow()
	{
		CMusicPartsManager parts;
		CMusicSoundManager sound;
		CMusicCalcManager calc = SetupLive( 4, out parts, out sound );
		CMusicParameter music = MusicData();

		// The shipped chart, read as the live reads it.
		CMusicNoteDataAnalayze chart = new CMusicNoteDataAnalayze();
		chart.LoadData( File.ReadAllBytes( Path.Combine( StandInHost.ResourcesPath, "Note", "note_0001.bytes" ) ) );
		// The live component is needed here only as the MonoBehaviour SetupTapNote takes.
		MonoBehaviour live = new GameObject( "Live" ).AddComponent<CMusicMainReboot>();
		CNoteTap[] notes = new CNoteTap[4];
		for( int i = 0; i < notes.Length; i++ )
		{
			CMusicNoteData data = new CMusicNoteData();
			// SetNoteData fills data by ref from the chart's i-th note; its note name names the
			// object built for that note.
			chart.SetNoteData( ref data, i );
			notes[i] = new CNoteTap();
			notes[i].Setup( TapNotePrefab( data.m_NoteName ), calc.GetJudge, sound, calc );
			notes[i].SetupTapNote( 0, data, live );
		}

		// A tap is on time at the just frame plus the judge offset, as auto play presses it; the
		// press records what CNoteTap.OnTapPress records at that sound frame.
		int offset = calc.GetJudge.m_OffsetFrame;
		// Relative to the on-time frame, note 1 is tapped 4 frames early and note 2 7 frames late;
		// the asserts expect these to land in the chart's GREAT and GOOD windows.
		int[] tapFrame = { notes[0].m_NoteData.m_StartJustFrame + offset, notes[1].m_NoteData.m_StartJustFrame + offset - 4, notes[2].m_NoteData.m_StartJustFrame + offset + 7 };
		for( int i = 0; i < tapFrame.Length; i++ )
		{
			// Writing these fields directly records one press without driving input; the note is
			// then queued with calc and applied in calc.Update.
			notes[i].m_JudgeResult = calc.GetJudge.PressJudgeFrame( tapFrame[i], notes[i] );
			notes[i].m_JudgeFrame = tapFrame[i];
			notes[i].m_bSe = true;
			notes[i].m_Press = true;
			calc.AddJudgeList( notes[i] );
		}
		// Note 3 is never tapped; after OnMissJudge the asserts expect it in the send data as the
		// fourth input with judge 0.
		notes[3].OnMissJudge( notes[3] );
		calc.Update();

		Assert.Equal( (int)CMusicJudge.eJUDGE.ePERFECT, notes[0].m_JudgeResult );
		Assert.Equal( (int)CMusicJudge.eJUDGE.eGREAT, notes[1].m_JudgeResult );
		Assert.Equal( (int)CMusicJudge.eJUDGE.eGOOD, notes[2].m_JudgeResult );
		Assert.Equal( (int)CMusicJudge.eJUDGE.eMISS, notes[3].m_JudgeResult );
		// One count for each of the four judges, in the first row of the first group of
		// judge_count.
		Assert.Equal( new int[] { 1, 1, 1, 1 }, music.m_SendParameter.judge_count[0][0] );

		// score_base x judge correction x combo correction: 1000 + 800 + 500, nothing for the miss.
		Assert.Equal( 2300f, parts.GetScore.NowScore );
		Assert.Equal( 2300f, music.score );
		// The miss breaks the combo of three.
		Assert.Equal( 0, parts.GetCombo.NowCombo );
		Assert.Equal( 3, parts.GetCombo.MaxCombo );
		Assert.Equal( 3, music.max_combo );
		Assert.Equal( 4, music.m_SendParameter.input_data.Count );
		Assert.Equal( 0, music.m_SendParameter.input_data[3].judge );
	}

	[Fact]
	public void AJudgeReinforcementWidensTheGreatWindowSoALateTapStaysGreat()
	{
		StandInHost.Reset();
		CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>( CSaveDataManager.eDATA_TYPE.eUSER_DATA ).tapTiming = 0;
		// Built alone, without SetupLive, since only the frame windows are under test.
		CMusicJudge judge = new CMusicJudge();
		// The skill's offset of 3 ends the GREAT window 2 frames later and the GOOD window 1 frame later.
		judge.m_OffsetJudgeFrame = 3;
		// Worked: without the offset a tap at +6 ends the GOOD window; GREAT's end of 4 moved out
		// by 2 reaches 6, so the assertion expects GREAT.
		int[,] frames = { { -2, -4, -6, -8 }, { 2, 4, 6, 8 } };	// begin and end of PERFECT, GREAT, GOOD, MISS

		// Adding m_OffsetFrame makes 6 a distance from the on-time frame, as tapFrame does in the
		// first test.
		Assert.Equal( (int)CMusicJudge.eJUDGE.eGREAT, judge.CaclJudgeFrame( 6 + judge.m_OffsetFrame, frames ) );
	}

	[Fact]
	public void ANoteWhoseDataIsNotSetYetWaitsAndSetsUpOnTheFirstFrameWithData()
	{
		CMusicPartsManager parts;
		CMusicSoundManager sound;
		CMusicCalcManager calc = SetupLive( 1, out parts, out sound );
		CMusicNoteDataAnalayze chart = new CMusicNoteDataAnalayze();
		chart.LoadData( File.ReadAllBytes( Path.Combine( StandInHost.ResourcesPath, "Note", "note_0001.bytes" ) ) );
		CMusicNoteData data = new CMusicNoteData();
		chart.SetNoteData( ref data, 0 );
		CNoteTap note = new CNoteTap();
		note.Setup( TapNotePrefab( data.m_NoteName ), calc.GetJudge, sound, calc );
		int markerChange = 0;

		// Before SetupTapNote the note has no data, so Update leaves markerChange at 0.
		note.Update( 0, ref markerChange );
		Assert.Equal( 0, markerChange );

		note.SetupTapNote( 0, data, new GameObject( "Live" ).AddComponent<CMusicMainReboot>() );
		// After SetupTapNote the same frame 0 moves markerChange to 1.
		note.Update( 0, ref markerChange );
		Assert.Equal( 1, markerChange );
	}

	/// <summary>A note mode over given notes, as CDDMode keeps the notes it builds from the chart.</summary>
	private class ChartMode : CModeBase
	{
		/// <summary>
		/// Runs the base Setup and then puts the given notes in m_NoteList, so the mode updates
		/// these notes rather than any it would build itself.
		/// </summary>
		public void Use( CNoteButtonBase[] a_Notes, CModeBase.stSetupParam a_Param )
		{
			Setup( a_Param );
			m_NoteList = a_Notes;
		}
	}

	[Fact]
	public void SettingsPreviewAutoPlayTapsEveryNoteOfTheShippedChartOnTime()
	{
		CMusicPartsManager parts;
		CMusicSoundManager sound;
		CMusicCalcManager calc = SetupLive( 8, out parts, out sound );
		CMusicListParam.CMusicData song = new CMusicListParam.CMusicData();
		song.m_MusicID = 1; song.m_Style = 1; song.m_Difficulty = 1;
		// The music list gets the row for music 1, style 1, difficulty 1, the same ids SetupLive
		// gives the live.
		CMonoSingleton<CParamManager>.Instance.m_MusicListParam.SetData( 1, song );

		// The live's notes as its note manager holds them: the shipped chart's eight taps, each tap
		// handed to the live's OnPress.
		GameObject liveObj = new GameObject( "Live" );
		// Unity runs no Awake or Start on components of an inactive object, so the live stays
		// unstarted while the test wires it.
		liveObj.SetActive( false );
		CMusicMainReboot live = liveObj.AddComponent<CMusicMainReboot>();
		CMusicNoteDataAnalayze chart = new CMusicNoteDataAnalayze();
		chart.LoadData( File.ReadAllBytes( Path.Combine( StandInHost.ResourcesPath, "Note", "note_0001.bytes" ) ) );
		// Sized from the chart header's note count; the asserts expect 8.
		CNoteTap[] notes = new CNoteTap[chart.m_Header.m_NoteNum];
		for( int i = 0; i < notes.Length; i++ )
		{
			CMusicNoteData data = new CMusicNoteData();
			chart.SetNoteData( ref data, i );
			notes[i] = new CNoteTap();
			notes[i].Setup( TapNotePrefab( data.m_NoteName ), calc.GetJudge, sound, calc );
			notes[i].SetupTapNote( 0, data, live );
		}
		CModeBase.stSetupParam modeParam = new CModeBase.stSetupParam();
		modeParam.m_MonoObj = live;
		modeParam.m_bAutoPlay = true;
		ChartMode mode = new ChartMode();
		mode.Use( notes, modeParam );
		BindingFlags field = BindingFlags.Instance | BindingFlags.NonPublic;
		// The private note manager is reached by reflection and its mode replaced with ChartMode,
		// so the live's own manager holds these notes.
		object noteManager = typeof( CMusicMainReboot ).GetField( "m_MusicNoteManager", field ).GetValue( live );
		typeof( CMusicNoteManager ).GetField( "m_Mode", field ).SetValue( noteManager, mode );

		// Play as PlayGameFunc does, frame by frame of the BGM (whose clock the test sets).
		FieldInfo bgmFrame = typeof( CMusicSoundManager ).GetField( "m_Frame", field );
		// Runs 30 frames past the last note's end frame so every note's window has passed before
		// the asserts.
		for( int frame = 0; frame <= notes[notes.Length - 1].m_NoteData.m_EndJustFrame + 30; frame++ )
		{
			// The sound manager's frame is written first so it matches the frame handed to
			// mode.Update on the same step.
			bgmFrame.SetValue( sound, frame );
			mode.Update( frame, calc.GetJudge.m_OffsetFrame, true );
			calc.Update();
		}

		Assert.Equal( 8, notes.Length );
		foreach( CNoteTap note in notes )
		{
			Assert.Equal( (int)CMusicJudge.eJUDGE.ePERFECT, note.m_JudgeResult );
		}
		CMusicParameter music = MusicData();
		Assert.Equal( 8, music.m_SendParameter.input_data.Count );
		Assert.Equal( 8, music.max_combo );
		// Eight PERFECTs at 1000 each with combo correction 100 give 8000.
		Assert.Equal( 8000f, music.score );
	}

	[Fact]
	public void TheSelectedChartIsTheSongsRowOfTheChosenDifficulty()
	{
		StandInHost.Reset();
		// Two rows for music 1, style 1: difficulty 1 registered first, then difficulty 2.
		CMusicListParam songs = CMonoSingleton<CParamManager>.Instance.m_MusicListParam;
		foreach( int difficulty in new int[] { 1, 2 } )
		{
			CMusicListParam.CMusicData chart = new CMusicListParam.CMusicData();
			chart.m_MusicID = 1; chart.m_Style = 1; chart.m_Difficulty = difficulty;
			songs.SetData( 1, chart );
		}

		// Asking for difficulty 2 selects the second row.
		songs.SetMusicIDSelectParam( 1, 1, 2 );
		Assert.Equal( 2, songs.GetMusicSelectParam().m_Difficulty );

		// the stage's live saves only the song: its first chart
		songs.SetMusicIDSelectParam( 1, 0, 0 );
		Assert.Equal( 1, songs.GetMusicSelectParam().m_Difficulty );
	}

	[Fact]
	public void SongSelectsFriendStepLoadsTheFriendListPageAndTakesTheFriendItPicks()
	{
		StandInHost.Reset();
		// The player id is what the page query asserted below carries.
		CMonoSingleton<CParamManager>.Instance.m_LoginParam.PlayerID = "100000001";
		GameObject obj = new GameObject( "FriendSelect" );
		// The object stays inactive while m_WebView is injected by reflection; activation and one
		// Step then run it with the view in place.
		obj.SetActive( false );
		CWebView view = obj.AddComponent<CWebView>();
		CMusicFriendSelect friend = obj.AddComponent<CMusicFriendSelect>();
		typeof( CMusicFriendSelect ).GetField( "m_WebView", BindingFlags.Instance | BindingFlags.NonPublic ).SetValue( friend, view );
		obj.SetActive( true );
		StandInHost.Step();

		friend.StartWebView();
		WebViewObject page = obj.GetComponent<WebViewObject>();
		// The page must be shown, its url carrying the friend template and the player id, and
		// Enter stays off until a friend is picked.
		Assert.True( page.visibility );
		Assert.Contains( "php/friend/?template=cheerFriend&usr_player_id=100000001", page.url );
		Assert.False( friend.IsEnterOK() );

		// The user picks friend 2's coordinate 1 in the page, which hands the pick to the game.
		page.CallFromJS( "frsel(2,1)" );
		// The pick enables Enter and is kept as strings: user "2", coordinate "1".
		Assert.True( friend.IsEnterOK() );
		Assert.Equal( "2", friend.GetAssistUserID() );
		Assert.Equal( "1", friend.GetAssistCoordinateID() );
	}

	[Fact]
	public void LiveEndSendsTheResultToTheServerAndKeepsItsReplyForTheResultScreen()
	{
		StandInHost.Reset();
		string savedPersistent = StandInHost.PersistentDataPath;
		// A fresh temp folder per run keeps this test's save files apart from other tests and
		// runs.
		StandInHost.PersistentDataPath = Path.Combine( Path.GetTempPath(), "LiveTests", System.Guid.NewGuid().ToString( "N" ) );
		Directory.CreateDirectory( StandInHost.PersistentDataPath );
		// The save data's file access (the prefab CHTLoadResourceManager.GetInstance loads).
		GameObject loader = new GameObject( "HTLoadResourceManager" );
		loader.SetActive( false );
		loader.AddComponent<CHTLoadResourceManager>();
		StandInHost.Prefabs["HTAssets/HTLoadResourceManager"] = loader;
		GameServer.Server server = GameServer.Server.Start();
		// The "*" entry maps every host to the local test server on its port.
		StandInHost.HostMap["*"] = "127.0.0.1:" + server.Port;
		try
		{
			CMusicParameter music = MusicData();
			music.Clear();
			music.mst_stage_id = 1;
			music.m_isLive = true;
			// Flags set as at the end of a live; the asserts expect the reply handling to clear
			// both.
			music.m_bEndLive = true;
			CMusicNetwork network = new GameObject( "Live" ).AddComponent<CMusicNetwork>();

			network.Request( CMusicNetwork.eType.eEnd );

			// Waits for the request to finish, with a limit of 5000, and fails if it never does.
			Assert.True( StandInHost.RunUntil( () => !network.isRequest(), 5000 ) );
			// Exactly one service call is expected, and its reply lands in the cheer params'
			// end_cheer.
			Assert.Equal( new[] { "ActivityCheerService.endCheer" }, server.Calls.ToArray() );
			CAsEndCheer end = CMonoSingleton<CParamManager>.Instance.m_CheerParam.end_cheer;
			Assert.Equal( 1, end.mst_stage_id );
			Assert.Single( end.stage_ranking_data );
			Assert.False( music.m_isLive );
			Assert.False( music.m_bEndLive );
		}
		finally
		{
			// Shared singleton and host state is put back even when an assert fails: the
			// m_InfiniteRetry flag is cleared, host mapping emptied, the server stopped and the
			// save path restored.
			CMonoSingleton<CNetworkManager>.Instance.m_InfiniteRetry = false;
			StandInHost.HostMap.Clear();
			server.Stop();
			StandInHost.PersistentDataPath = savedPersistent;
		}
	}

	[Fact]
	public void ALiveSongLastsTheLengthItsDataGivesAndEndsThere()
	{
		StandInHost.Reset();
		// The cue length delegate gives 20000 only for file 1 cue 1 and 0 for any other cue.
		CriAtom.CueLength = ( file, cue ) => file == 1 && cue == 1 ? 20000L : 0L;
		try
		{
			CSoundBGM bgm = new CSoundBGM();
			bgm.Create( null, null );
			// The two plays use cues 1 and 2 and indexes 0 and 1, the index later passed to
			// IsPlayEnd and GetTime.
			bgm.Play( 1, 1, "", 1.0f, false, 0, 0, false );
			bgm.Play( 1, 2, "", 1.0f, false, 0, 1, false );
			// Worked: 60 * 19 = 1140 frames; GetTime is expected near 19000, that is 60 frames a
			// second counted in thousandths.
			StandInHost.RunFrames( 60 * 19 );
			// The song (cue 1 of its sound pack) plays on; a cue whose length no data gives has ended.
			Assert.False( bgm.IsPlayEnd( 0 ) );
			Assert.True( bgm.IsPlayEnd( 1 ) );
			Assert.InRange( bgm.GetTime( 0 ), 18900, 19100 );
			// 61 more frames make 1201, about 20017, past the 20000 length, so the song has ended.
			StandInHost.RunFrames( 61 );
			Assert.True( bgm.IsPlayEnd( 0 ) );
		}
		finally
		{
			// Cleared so later tests do not see this cue length delegate.
			CriAtom.CueLength = null;
		}
	}

	[Fact]
	public void SettingsPreviewLoadsWithTheIdolsWornSetAndNoCheerData()
	{
		StandInHost.Reset();
		CParamManager param = CMonoSingleton<CParamManager>.Instance;
		CAsGetMyCharacter idol = new CAsGetMyCharacter();
		idol.usr_character_id = "1";
		idol.mst_character_id = 1;
		// The idol wears set 1, and the coordinate below with num 1 is that set.
		idol.wear_set_num = 1;
		param.m_IdolParam.AddIdolParam( idol );
		param.m_IdolParam.SetSelectIdolParam( idol );
		CAsCoordinate set = new CAsCoordinate();
		set.mst_character_id = 1;
		set.num = 1;
		// Of the set's three wear ids only "1" has an owned wear row below.
		set.usr_wear_id_list = new string[] { "3", "1", "2" };
		CAsWear wear = new CAsWear();
		wear.usr_wear_id = "1";
		wear.mst_wear_id = 1;
		param.m_CostumeParam.SetCoordinateParam( new CAsCoordinate[] { set }, new CAsWear[] { wear } );
		CMonoSingleton<CTableManager>.Instance.m_MstWear = new CMstWear();
		// With this empty wear master the active skill id asserted below is 0.
		CMonoSingleton<CTableManager>.Instance.m_MstWear.mst_wear = new CMstWear.CMstWearData[0];
		GameObject mask = new GameObject( "ControlMask" );
		Child( mask, "MaskObj" ).AddComponent<BoxCollider2D>();
		// A control mask with a collider child is in place before the preview starts.
		mask.AddComponent<CControlMask>().m_MaskObject = mask;
		GameObject setting = new GameObject( "Setting" );
		// Inactive, so the CSetting component added below does not start on its own.
		setting.SetActive( false );

		// TestPlayButtonDD starts the preview and writes the chosen set into the shared music
		// data.
		setting.AddComponent<CSetting>().TestPlayButtonDD();

		// The live's LoadFunc reads the chosen set: the preview's is the set the idol wears.
		CMusicParameter music = MusicData();
		Assert.Equal( 1, music.m_SelectWearSetNum );
		Assert.Equal( 0, param.m_CostumeParam.GetActiveSkillID( "1", music.m_SelectWearSetNum ) );
		// No cheer live was started: the live's items are none, as its first use of the params leaves them.
		Assert.Empty( param.m_CheerParam.good_data );
		// No assertion follows: the call must finish without throwing on empty cheer data.
		new CMusicItemManager().LoadFunc();
	}

	[Fact]
	public void RetireFromThePauseSendsTheStopRequestAndLeavesForSongSelect()
	{
		StandInHost.Reset();
		string savedPersistent = StandInHost.PersistentDataPath;
		StandInHost.PersistentDataPath = Path.Combine( Path.GetTempPath(), "LiveTests", System.Guid.NewGuid().ToString( "N" ) );
		Directory.CreateDirectory( StandInHost.PersistentDataPath );
		GameObject loader = new GameObject( "HTLoadResourceManager" );
		loader.SetActive( false );
		loader.AddComponent<CHTLoadResourceManager>();
		StandInHost.Prefabs["HTAssets/HTLoadResourceManager"] = loader;
		GameServer.Server server = GameServer.Server.Start();
		StandInHost.HostMap["*"] = "127.0.0.1:" + server.Port;
		try
		{
			// Cleared so the retire flag asserted below is set by this retire and not left from an
			// earlier test.
			MusicData().Clear();
			GameObject liveObj = new GameObject( "Live" );
			liveObj.SetActive( false );
			CMusicMainReboot live = liveObj.AddComponent<CMusicMainReboot>();
			live.m_MusicNetwork = new GameObject( "Network" ).AddComponent<CMusicNetwork>();
			BindingFlags field = BindingFlags.Instance | BindingFlags.NonPublic;
			// The parts manager is read by reflection; the item manager is loaded and the time
			// line given no checkpoints before PlayGameFunc runs.
			CMusicPartsManager parts = (CMusicPartsManager)typeof( CMusicMainReboot ).GetField( "m_MusicPartsManager", field ).GetValue( live );
			( (CMusicItemManager)typeof( CMusicMainReboot ).GetField( "m_MusicItemManager", field ).GetValue( live ) ).LoadFunc();
			typeof( CMusicTimeLine ).GetField( "m_CheckPointList", field ).SetValue( parts.GetTimeLine, new CMusicCheckPoint[0] );
			// The pause popup's Yes (retire) has been pushed.
			typeof( CMusicPause ).GetField( "m_bIsEnd", field ).SetValue( parts.GetPause, true );

			// PlayGameFunc is private, so it is invoked by reflection and the name of the state it
			// returns is checked as text.
			object next = typeof( CMusicMainReboot ).GetMethod( "PlayGameFunc", field ).Invoke( live, null );

			Assert.Equal( "eEND_GAME", next.ToString() );
			// The next scene is live song select, and the music data marks the live as retired.
			Assert.Equal( (int)CSceneManager.eSceneID.LiveSongSelect, typeof( CMusicMainReboot ).GetField( "m_NextSceneID", field ).GetValue( live ) );
			Assert.True( MusicData().m_bRetireFlg );
			// The stop request must finish, and the server's call log must include getLastCheer.
			Assert.True( StandInHost.RunUntil( () => !live.m_MusicNetwork.isRequest(), 5000 ) );
			Assert.Contains( "ActivityCheerService.getLastCheer", server.Calls );
		}
		finally
		{
			CMonoSingleton<CNetworkManager>.Instance.m_InfiniteRetry = false;
			StandInHost.HostMap.Clear();
			server.Stop();
			StandInHost.PersistentDataPath = savedPersistent;
		}
	}

	// PHP 7.1+: mt_srand(1); mt_rand() gives 895547922, 2141438069; mt_rand(0,9999) on the same
	// draws gives 5845, 6139.
	[Fact]
	public void PhpMtRandDrawsPhpsSequenceForASeed()
	{
		PhpMtRand mt = new PhpMtRand();
		// GetIndex counts draws since the last SetSeed: two Range calls give 2.
		mt.SetSeed( 1 );
		Assert.Equal( 895547922, mt.Next() );
		Assert.Equal( 2141438069, mt.Next() );

		mt.SetSeed( 1 );
		Assert.Equal( 5845, mt.Range( 0, 9999 ) );
		Assert.Equal( 6139, mt.Range( 0, 9999 ) );
		Assert.Equal( 2, mt.GetIndex() );
	}

	[Fact]
	public void MusicRandResumesTheSequenceFromTheSavedDrawCount()
	{
		StandInHost.Reset();
		// The draw count comes from the saved music data; 0 starts the sequence at its first draw.
		MusicData().m_RandIndex = 0;
		CMusicRand rand = new CMusicRand();
		rand.SetSeed( 1 );
		// With seed 1 the first value equals PhpMtRand's first Range(0, 9999), 5845, and GetIndex
		// still reads 0.
		Assert.Equal( 5845, rand.GetRandValue() );
		Assert.Equal( 0, rand.GetIndex() );

		// A resumed live skips the draws already made before the interruption.
		MusicData().m_RandIndex = 1;
		CMusicRand resumed = new CMusicRand();
		resumed.SetSeed( 1 );
		// A saved count of 1 skips one draw, so the first value is the second draw, 6139.
		Assert.Equal( 6139, resumed.GetRandValue() );
		// Put back to 0 because the music data is shared with other tests.
		MusicData().m_RandIndex = 0;
	}

	[Fact]
	public void ResultTotalsTheRankingAndTheExperienceGained()
	{
		StandInHost.Reset();
		CParamManager param = CMonoSingleton<CParamManager>.Instance;
		// The player's own id picks their row out of the ranking.
		param.m_LoginParam.PlayerID = "222";

		CAsEndCheer end = new CAsEndCheer();
		end.stage_ranking_data = new CAsEndCheerRankingData[]
		{
			Rank( "111", 900, 1 ),
			Rank( "222", 700, 0 ),
			Rank( "333", 400, 0 ),
		};
		end.drop_item_data = new CAsEndCheerDropItemData[0];
		end.pl_before_experience = 100;
		end.pl_after_experience = 250;
		end.pl_level = 2;
		end.ch_before_experience = 40;
		end.ch_after_experience = 90;
		end.ch_level = 1;
		param.m_CheerParam.SetParam( end );

		CResult1 result1 = new GameObject( "Result1" ).AddComponent<CResult1>();
		result1.Setup();
		// Worked: 900 + 700 + 400 = 2000; player 222 is second with 700 and is not the MVP, whose
		// flag is on 111's row.
		Assert.Equal( 2000, result1.TotalScore );
		Assert.Equal( 2, result1.PlayerRank );
		Assert.Equal( 700, result1.PlayerScore );
		Assert.False( result1.IsPlayerMVP );

		CResult2 result2 = new GameObject( "Result2" ).AddComponent<CResult2>();
		// Empty experience master tables are passed.
		result2.Setup( new CMstPlayerExperience(), new CMstCharacterExperience() );
		// Worked: 250 - 100 = 150 player experience and 90 - 40 = 50 character experience.
		Assert.Equal( 150, result2.PlayerGetExp );
		Assert.Equal( 50, result2.CharaGetExp );
	}

	[Fact]
	public void PlayRankFollowsThePlayersPlaceAndARareDrop()
	{
		StandInHost.Reset();
		CParamManager param = CMonoSingleton<CParamManager>.Instance;
		param.m_LoginParam.PlayerID = "222";
		CAsEndCheer end = new CAsEndCheer();
		end.stage_ranking_data = new CAsEndCheerRankingData[] { Rank( "222", 900, 1 ), Rank( "111", 700, 0 ) };
		CAsEndCheerDropItemData rare = new CAsEndCheerDropItemData();
		rare.box_color = 99;
		end.drop_item_data = new CAsEndCheerDropItemData[] { rare };
		param.m_CheerParam.SetParam( end );
		CResultMain result = new GameObject( "Result" ).AddComponent<CResultMain>();

		// With the player first and a box_color of 99 the rank is 1; with box_color 1 it is 2, so
		// the drop alone moves it.
		Assert.Equal( 1, result.GetPlayRank() );
		// rare and end are changed after SetParam without calling it again; the asserts expect
		// GetPlayRank to see these edits.
		rare.box_color = 1;
		Assert.Equal( 2, result.GetPlayRank() );
		end.stage_ranking_data = new CAsEndCheerRankingData[] { Rank( "111", 900, 1 ), Rank( "222", 700, 0 ) };
		// In second place either 3 or 4 is accepted.
		Assert.InRange( result.GetPlayRank(), 3, 4 );
		// Not on the ranking at all.
		param.m_LoginParam.PlayerID = "999";
		Assert.Equal( 6, result.GetPlayRank() );
	}

	/// <summary>
	/// Builds one ranking row with name "user" plus the id; is_mvp is 1 for the MVP and 0 for the
	/// others in these tests.
	/// </summary>
	private static CAsEndCheerRankingData Rank( string a_Id, int a_Score, int a_Mvp )
	{
		CAsEndCheerRankingData data = new CAsEndCheerRankingData();
		data.usr_player_id = a_Id;
		data.name = "user" + a_Id;
		data.total_score = a_Score;
		data.is_mvp = a_Mvp;
		return data;
	}
}
