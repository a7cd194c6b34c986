using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

public class StoryTests : System.IDisposable
{
	private GameServer.Server m_Server;

	public StoryTests()
	{
		StandInHost.Reset();
	}

	public void Dispose()
	{
		StandInHost.SceneLoader = null;
		StandInHost.HostMap.Clear();
		StandInHost.Reset();
		if( m_Server != null ){
			m_Server.Stop();
		}
	}

	private void StartServer()
	{
		m_Server = GameServer.Server.Start();
		StandInHost.HostMap[ "*" ] = "127.0.0.1:" + m_Server.Port;
	}

	/// <summary>Writes scripts in the form CScriptBuffer reads: header, command records, text chunk.</summary>
	private class ScriptWriter
	{
		private readonly List<byte[]> m_Cmd = new List<byte[]>();
		private readonly MemoryStream m_Text = new MemoryStream();

		/// <summary>Offset of the next command from the start of the command chunk.</summary>
		public int Offset
		{
			get { int n = 0; foreach( byte[] c in m_Cmd ) { n += c.Length; } return n; }
		}

		public ScriptWriter Cmd( int a_iCat, int a_iCmd, params object[] a_Args )
		{
			MemoryStream data = new MemoryStream();
			foreach( object arg in a_Args ){
				if( arg is int i ){ data.Write( System.BitConverter.GetBytes( i ) ); }
				else if( arg is short h ){ data.Write( System.BitConverter.GetBytes( h ) ); }
				else if( arg is bool b ){ data.WriteByte( b ? (byte)1 : (byte)0 ); }
				else if( arg is float f ){ data.Write( System.BitConverter.GetBytes( f ) ); }
				else{
					byte[] str = Encoding.UTF8.GetBytes( (string)arg );
					data.Write( System.BitConverter.GetBytes( (ushort)m_Text.Length ) );
					m_Text.Write( System.BitConverter.GetBytes( (ushort)str.Length ) );
					m_Text.Write( str );
				}
			}
			MemoryStream rec = new MemoryStream();
			rec.Write( System.BitConverter.GetBytes( 10 + a_Args.Length + (int)data.Length ) );
			rec.Write( System.BitConverter.GetBytes( (ushort)a_Args.Length ) );
			rec.Write( System.BitConverter.GetBytes( (ushort)a_iCat ) );
			rec.Write( System.BitConverter.GetBytes( (ushort)a_iCmd ) );
			rec.Write( new byte[ a_Args.Length ] );
			rec.Write( data.ToArray() );
			m_Cmd.Add( rec.ToArray() );
			return this;
		}

		public byte[] Bytes()
		{
			MemoryStream all = new MemoryStream();
			all.Write( Encoding.UTF8.GetBytes( "SCRP" ) );
			all.Write( System.BitConverter.GetBytes( (short)m_Cmd.Count ) );
			all.Write( new byte[ 16 ] );
			foreach( byte[] c in m_Cmd ){ all.Write( c ); }
			all.Write( m_Text.ToArray() );
			return all.ToArray();
		}
	}

	private static CScriptEngine Engine( CScriptWindow a_TextWindow = null )
	{
		CCmdTable table = new CCmdTable();
		table.Create();
		CScriptEngine.stEngineCreateParam param = new CScriptEngine.stEngineCreateParam();
		param.m_iBuffMax = 2;
		param.m_iIntVarMax = 20;
		param.m_iFloatVarMax = 10;
		param.m_iStringVarMax = 10;
		param.m_TextWindow = a_TextWindow;
		param.m_CmdTable = table;
		param.m_ScriptParam = new CScriptParam();
		CScriptEngine engine = new CScriptEngine();
		engine.Create( param );
		return engine;
	}

	[Fact]
	public void ShippedScriptRunsEachCommandWithItsParametersAndEnds()
	{
		// The adventure scene reads its script and words from these Resources paths.
		Object script = Resources.Load( string.Format( CAdventure.SCRIPT_PATH, 1 ) );
		Object words = Resources.Load( string.Format( CAdventure.WORDS_PATH, 1 ) );
		Assert.NotNull( script );
		CScriptEngine engine = Engine();
		engine.SetScriptData( script, words );

		for( int i = 0; i < 100 && !engine.IsEnd(); ++i ){
			engine.Update( 0.25f );
		}

		Assert.True( engine.IsEnd() );
		Assert.False( engine.IsError() );
		Assert.Equal( 10, engine.GetIntVar( 0 ) );			// set 7, then add 3
		Assert.Equal( 1.5f, engine.GetFloatVar( 0 ) );
		Assert.Equal( "prologue", engine.GetStringVar( 0 ) );
		Assert.Equal( "主人公", engine.GetNowScriptBuffer().GetWords( 1 ) );
	}

	[Fact]
	public void WaitHoldsTheScriptForItsTime()
	{
		ScriptWriter w = new ScriptWriter()
			.Cmd( 0, 1, 0.5f )				// wait(0.5)
			.Cmd( 0, 12, 0, 1, 0 )			// set_int_var(0, 1)
			.Cmd( 0, 0 );					// script_end
		CScriptEngine engine = Engine();
		engine.SetScriptData( w.Bytes(), null );

		engine.Update( 0.25f );				// the wait takes its time
		engine.Update( 0.25f );				// 0.25 left
		Assert.Equal( 0, engine.GetIntVar( 0 ) );
		Assert.False( engine.IsEnd() );

		engine.Update( 0.25f );				// time is up: the rest runs in this frame
		Assert.Equal( 1, engine.GetIntVar( 0 ) );
		Assert.True( engine.IsEnd() );
	}

	[Fact]
	public void UnknownCommandTakesTheEnginesErrorPath()
	{
		ScriptWriter w = new ScriptWriter()
			.Cmd( 0, 12, 0, 5, 0 )
			.Cmd( 0, 999 )
			.Cmd( 0, 12, 0, 6, 0 )
			.Cmd( 0, 0 );
		CScriptEngine engine = Engine();
		engine.SetScriptData( w.Bytes(), null );

		engine.Update( 1f / 60f );

		Assert.True( engine.IsError() );
		Assert.True( engine.IsEnd() );
		Assert.Equal( 5, engine.GetIntVar( 0 ) );	// nothing after the unknown command ran
		engine.Update( 1f / 60f );
		Assert.Equal( 5, engine.GetIntVar( 0 ) );
	}

	[Fact]
	public void ConditionComparesLeftWithRightAndJumpsOverAFalseBlock()
	{
		// if_comp is stored as (compare type, right, left); 4 is ">", 5 is "<". if_calc jumps to
		// its offset when the condition is false. The records have fixed sizes, so a first pass
		// with dummy jumps gives the offsets.
		int after1 = 0, after2 = 0;
		ScriptWriter s = null;
		for( int pass = 0; pass < 2; ++pass ){
			s = new ScriptWriter();
			s.Cmd( 0, 17, 4, 3, 5 ).Cmd( 0, 22, after1 ).Cmd( 0, 12, 0, 1, 0 );		// if( 5 > 3 ) var0 = 1
			after1 = s.Offset;
			s.Cmd( 0, 17, 5, 3, 5 ).Cmd( 0, 22, after2 ).Cmd( 0, 12, 1, 1, 0 );		// if( 5 < 3 ) var1 = 1
			after2 = s.Offset;
			s.Cmd( 0, 0 );
		}
		CScriptEngine engine = Engine();
		engine.SetScriptData( s.Bytes(), null );

		engine.Update( 1f / 60f );

		Assert.True( engine.IsEnd() );
		Assert.Equal( 1, engine.GetIntVar( 0 ) );
		Assert.Equal( 0, engine.GetIntVar( 1 ) );
	}

	[Fact]
	public void AdventureRunsTheChosenStorysScriptToItsEndAndReportsItRead()
	{
		StartServer();
		CMonoSingleton<CParamManager>.Instance.m_StoryParam.m_SelectedStoryMstID = 1;
		// Without a create parameter the adventure runs script 1 and stays when it ends.
		CAdventure adventure = new GameObject( "Adventure" ).AddComponent<CAdventure>();

		Assert.True( StandInHost.RunUntil( () => CMonoSingleton<CParamManager>.Instance.m_StoryParam.m_SelectedStoryMstID == -1, 5000 ) );

		Assert.True( adventure.IsScriptEnd() );
		Assert.False( adventure.m_ScriptEngine != null && adventure.m_ScriptEngine.IsError() );
		Assert.Contains( "StoryService.endStory", m_Server.Calls );
	}

	[Fact]
	public void StorySceneFetchesTheStoryListAndCountsUnread()
	{
		StartServer();
		CStoryMain story = new GameObject( "Story" ).AddComponent<CStoryMain>();

		Assert.True( StandInHost.RunUntil( () => CMonoSingleton<CParamManager>.Instance.m_StoryParam.GetAsStoryArray().Count > 0, 5000 ) );

		Assert.Contains( "InformationService.getStoryList", m_Server.Calls );
		Assert.Equal( 1, story.GetUnreadNum( 1, 0, string.Empty, string.Empty ) );
		Assert.Equal( 0, story.GetUnreadNum( 4, 0, string.Empty, string.Empty ) );
	}

	private static GameObject Child( GameObject a_Parent, string a_sName )
	{
		GameObject obj = new GameObject( a_sName );
		obj.transform.parent = a_Parent.transform;
		return obj;
	}

	/// <summary>The text window's content as the adventure scene holds it.</summary>
	private static GameObject TextWindow( GameObject root )
	{
		root.AddComponent<Animator>();
		Child( root, "NowMsgNum" ).AddComponent<UILabel>();
		Child( root, "MaxMsgNum" ).AddComponent<UILabel>();
		GameObject icon = Child( Child( root, "Window" ), "EscapeIcon" );
		icon.AddComponent<UISprite>();
		icon.AddComponent<TweenScale>();
		icon.AddComponent<TweenAlpha>();
		GameObject grid = Child( root, "TextGrid" );
		grid.AddComponent<UIGrid>();
		Child( grid, "TextLine0" ).AddComponent<UILabel>();
		Child( grid, "TextLine1" ).AddComponent<UILabel>();
		Child( root, "SpeakerName" ).AddComponent<UILabel>();
		return root;
	}

	/// <summary>
	/// The player's start (its managers, the resident table of motions) and its scene loading: each scene the game
	/// asks for gets its main class with its blank content, as the player joins it; a_Loaded sees the names.
	/// </summary>
	internal static void JoinPlayer( List<string> a_Loaded = null )
	{
		System.Type player = System.Type.GetType( "Program, player" );
		System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static;
		player.GetMethod( "BuildPrefabs", flags ).Invoke( null, null );
		player.GetMethod( "BuildTitleObjects", flags ).Invoke( null, null );
		player.GetField( "s_bStarted", flags ).SetValue( null, true );
		StandInHost.Step();
		CTableManager tables = CMonoSingleton<CTableManager>.Instance;
		tables.LoadRequest( CTableManager.eTABLE_TYPE.eMUSIC_MOTIONLIST );
		Assert.True( StandInHost.RunUntil( () => tables.m_MusicMotionList != null, 60 ) );

		StandInHost.SceneLoader = name => { a_Loaded?.Add( name ); player.GetMethod( "LoadScene", flags ).Invoke( null, new object[] { name } ); };
	}

	/// <summary>The adventure scene for story a_iScript, joined as the player joins it, as CStoryMain hands a story on.</summary>
	private static CAdventure Adventure( int a_iScript )
	{
		JoinPlayer();
		System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static;
		CAdventure.CAdventureCreateParam param = new CAdventure.CAdventureCreateParam();
		param.m_iScriptID = param.m_iWordsID = a_iScript;
		typeof( CSceneBase ).GetField( "m_CreateParam", flags ).SetValue( null, param );
		Application.LoadLevel( "Adventure" );
		StandInHost.Step();
		return Object.FindObjectOfType<CAdventure>();
	}

	/// <summary>The text window's first line.</summary>
	private static string Line( CAdventure a_Adv )
	{
		return GameObject.Find( a_Adv.m_TextRootName ).GetComponentInChildren<UILabel>().text;
	}

	/// <summary>The line shown at the key wait, then a user's tap on the screen (the touch that CTouch reads).</summary>
	internal static string ReadAndTap( CAdventure a_Adv )
	{
		Assert.True( StandInHost.RunUntil( () => a_Adv.GetTextWindow() != null && a_Adv.GetTextWindow().KeyWaitFlag && a_Adv.GetTextWindow().GetAnimEnd(), 600 ) );
		StandInHost.RunFrames( 2 );		// the message's end takes the key wait (a select leaves the flag set)
		string line = Line( a_Adv );
		Input.SetKey( KeyCode.Mouse0, true );
		StandInHost.Step();
		Input.SetKey( KeyCode.Mouse0, false );
		StandInHost.Step();
		return line;
	}

	/// <summary>The choice a_iIndex of the select window, once shown, tapped; its label's text.</summary>
	internal static string Choose( CAdventure a_Adv, int a_iIndex )
	{
		Assert.True( StandInHost.RunUntil( () => a_Adv.GetSelectWindow().GetVisible(), 60 ) );
		CSelectWindowChoices choice = System.Array.Find( Object.FindObjectsOfType<CSelectWindowChoices>(), c => c.GetIndex() == a_iIndex );
		string text = choice.GetComponentInChildren<UILabel>().text;
		choice.gameObject.SendMessage( "OnClick" );
		StandInHost.Step();
		return text;
	}

	[Fact]
	public void StoryGoesOnAtEachTapTakesTheChosenBranchAndLogsTheLinesRead()
	{
		CAdventure adv = Adventure( 2 );

		Assert.Equal( "Line one.", ReadAndTap( adv ) );
		Assert.Equal( "Line two.", ReadAndTap( adv ) );
		Assert.Equal( "Choice two", Choose( adv, 1 ) );
		Assert.Equal( "Choice two taken.", ReadAndTap( adv ) );
		Assert.Equal( "Last line.", ReadAndTap( adv ) );
		Assert.True( StandInHost.RunUntil( () => adv.IsScriptEnd(), 60 ) );
		Assert.False( adv.m_ScriptEngine != null && adv.m_ScriptEngine.IsError() );

		List<string> read = new List<string>();
		for( int i = 0; i < 4; ++i ){		// the log's entries, named by their number
			read.Add( adv.m_MenuWindow.m_BackLog.m_Grid.transform.Find( i.ToString() ).gameObject.FindDeep( "Words", true ).GetComponent<UILabel>().text );
		}
		Assert.Equal( new string[] { "Line one.", "Line two.", "Choice two taken.", "Last line." }, read );
	}

	[Fact]
	public void AutoModeFromTheMenuSendsTheMessagesWithoutATap()
	{
		CAdventure adv = Adventure( 2 );
		Assert.True( StandInHost.RunUntil( () => adv.GetTextWindow() != null, 60 ) );

		adv.m_MenuWindow.ClickMenuButton();
		adv.m_MenuWindow.ClickItemIcon( new GameObject( "AutoIcon" ) );

		Assert.True( adv.GetAutoFlag() );
		Assert.True( StandInHost.RunUntil( () => adv.GetSelectWindow().GetVisible(), 1200 ) );
		Assert.Equal( "Line two.", Line( adv ) );
	}

	[Fact]
	public void MessageShowsSpeakerAndLineThenWaitsForTheKey()
	{
		GameObject root = TextWindow( new GameObject( "TextWindow" ) );
		UILabel line = root.transform.Find( "TextGrid/TextLine0" ).GetComponent<UILabel>();
		UILabel speaker = root.transform.Find( "SpeakerName" ).GetComponent<UILabel>();
		CMonoSingleton<CActorManager>.Instance.name = "ActorManager";	// made and started, as the game's managers are
		StandInHost.Step();
		CTextWindow window = new CTextWindow();
		window.Create( 2, 24, 28, root );
		window.SetSpeakerTextName( "SpeakerName" );
		window.SetAnimTextName( "TextGrid" );

		byte[] words;
		{
			MemoryStream w = new MemoryStream();
			w.Write( Encoding.UTF8.GetBytes( "WRDS" ) );
			w.Write( System.BitConverter.GetBytes( (ushort)3 ) );
			w.Write( System.BitConverter.GetBytes( (ushort)3 ) );
			w.Write( new byte[ 16 ] );
			foreach( string word in new string[] { "SYS", "Rin", "Good morning" } ){
				byte[] b = Encoding.UTF8.GetBytes( word );
				w.Write( System.BitConverter.GetBytes( (ushort)b.Length ) );
				w.Write( b );
			}
			words = w.ToArray();
		}
		ScriptWriter script = new ScriptWriter()
			.Cmd( 0, 23, true )				// set_text_window_visible(true)
			.Cmd( 0, 4, (short)1, 2, -1 )	// msg(speaker word 1, line word 2, no voice)
			.Cmd( 0, 7 )					// _msg_end
			.Cmd( 0, 0 );					// script_end

		CScriptEngine engine = Engine( window );
		engine.SetScriptData( script.Bytes(), words );

		for( int i = 0; i < 60; ++i ){
			engine.Update( 0.1f );
			window.Update( 0.1f );
		}

		Assert.Equal( "Rin", speaker.text );
		Assert.Equal( "Good morning", line.text );
		Assert.True( window.KeyWaitFlag );
		Assert.False( engine.IsEnd() );

		window.KeyWaitFlag = false;				// the player's touch
		engine.Update( 0.1f );
		engine.Update( 0.1f );
		Assert.True( engine.IsEnd() );
	}

	[Fact]
	public void VoicedMessageOfASpeakerWhoseActorIsGoneStillShowsItsLine()
	{
		GameObject root = TextWindow( new GameObject( "TextWindow" ) );
		UILabel line = root.transform.Find( "TextGrid/TextLine0" ).GetComponent<UILabel>();
		CTextWindow window = MessageWindow( root );
		// Rin is character 5; the script's slot for her still names an actor handle that is no longer live.
		CMstCharacter.CMstCharacterData rin = new CMstCharacter.CMstCharacterData();
		rin.id = 5;
		rin.first_name = "Rin";
		CMonoSingleton<CTableManager>.Instance.m_MstCharacter = new CMstCharacter();
		CMonoSingleton<CTableManager>.Instance.m_MstCharacter.mst_character = new CMstCharacter.CMstCharacterData[] { rin };
		ScriptWriter script = new ScriptWriter()
			.Cmd( 0, 23, true )				// set_text_window_visible(true)
			.Cmd( 0, 4, (short)1, 2, 0 )	// msg(speaker word 1, line word 2, voice 0)
			.Cmd( 0, 7 )					// _msg_end
			.Cmd( 0, 0 );					// script_end
		CScriptEngine engine = Engine( window );
		engine.GetScriptParam().SetActorParam( CScriptParam.eActorType.CHARACTER, 5, 0, 999 );
		engine.SetScriptData( script.Bytes(), Words( "SYS", "Rin", "Good morning" ) );

		for( int i = 0; i < 60; ++i ){
			engine.Update( 0.1f );
			window.Update( 0.1f );
		}

		Assert.Equal( "Good morning", line.text );
		Assert.True( window.KeyWaitFlag );
	}

	/// <summary>The message window over the text window's content, with the actor manager made and started, as the game's managers are.</summary>
	private static CTextWindow MessageWindow( GameObject a_Root )
	{
		CMonoSingleton<CActorManager>.Instance.name = "ActorManager";
		StandInHost.Step();
		CTextWindow window = new CTextWindow();
		window.Create( 2, 24, 28, a_Root );
		window.SetSpeakerTextName( "SpeakerName" );
		window.SetAnimTextName( "TextGrid" );
		return window;
	}

	/// <summary>Writes words in the form CScriptBuffer reads: header, then each word with its length.</summary>
	private static byte[] Words( params string[] a_Words )
	{
		MemoryStream w = new MemoryStream();
		w.Write( Encoding.UTF8.GetBytes( "WRDS" ) );
		w.Write( System.BitConverter.GetBytes( (ushort)a_Words.Length ) );
		w.Write( System.BitConverter.GetBytes( (ushort)a_Words.Length ) );
		w.Write( new byte[ 16 ] );
		foreach( string word in a_Words ){
			byte[] b = Encoding.UTF8.GetBytes( word );
			w.Write( System.BitConverter.GetBytes( (ushort)b.Length ) );
			w.Write( b );
		}
		return w.ToArray();
	}
}
