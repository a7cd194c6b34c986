/*
 * Drives the tool scenes through StandInHost. Each test either builds a scene's objects by hand or
 * runs the player's Main, then steps frames and checks files on disk, the server's call log,
 * captured console text or component state. The constructor points the persistent and cache paths
 * into a per-instance temporary folder and registers the loader prefab. Dispose resets the host,
 * stops any server and deletes that folder. Tests that use the server map every host to its local
 * port before any scene object starts requesting.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The tool scenes: the compression test's round trip through CZip and SharpZipLib, the download
/// test fetching its files from the game server stand-in into the save folders, the tutorial check.
/// </summary>
public class ToolsTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance for each test, so a fresh GUID gives each test its own folder.
	/// </summary>
	private readonly string m_Folder = Path.Combine( Path.GetTempPath(), "tools-tests-" + Guid.NewGuid().ToString( "N" ) );
	private GameServer.Server m_Server;

	public ToolsTests()
	{
		StandInHost.Reset();
		StandInHost.PersistentDataPath = Path.Combine( m_Folder, "persistent" );
		StandInHost.TemporaryCachePath = Path.Combine( m_Folder, "cache" );
		Directory.CreateDirectory( StandInHost.PersistentDataPath );
		Directory.CreateDirectory( StandInHost.TemporaryCachePath );
		// The parent is inactive, so the loader under it stays inactive in the hierarchy and its
		// Awake does not run until something instantiates it from the Prefabs key.
		GameObject store = new GameObject( "(prefabs)" );
		store.SetActive( false );
		GameObject loader = new GameObject( "HTLoadResourceManager" );
		loader.transform.SetParent( store.transform, false );
		loader.AddComponent<CHTLoadResourceManager>();
		StandInHost.Prefabs["HTAssets/HTLoadResourceManager"] = loader;
	}

	public void Dispose()
	{
		StandInHost.HostMap.Clear();
		StandInHost.Reset();
		if( m_Server != null ) m_Server.Stop();
		// An IOException during cleanup is ignored, so cleanup cannot fail an otherwise passing
		// test.
		try { Directory.Delete( m_Folder, true ); } catch ( IOException ) { }
	}

	private static string SampleFolder()
	{
		return Path.Combine( StandInHost.PersistentDataPath, "AssetBundle", "Data", "3D", "chara", "99_sample" );
	}

	[Fact]
	public void CompressionTestZipsTheSampleFolderAndUnpacksItBack()
	{
		string folder = SampleFolder();
		// Builds a nested tree holding a text file and a binary file with a byte above 127, so the
		// round trip covers subfolders and non-text data.
		Directory.CreateDirectory( Path.Combine( folder, "motion" ) );
		File.WriteAllText( Path.Combine( folder, "model.txt" ), "head body hip" );
		File.WriteAllBytes( Path.Combine( folder, "motion", "idle.bin" ), new byte[] { 1, 2, 3, 250 } );
		CompressionTestMain main = new GameObject( "CompressionTestMain" ).AddComponent<CompressionTestMain>();
		StandInHost.Step();

		// Button one zips the folder. The sources are then deleted, so button two's unpack must
		// recreate them from the archive alone.
		main.OnClickButtonOne();
		File.Delete( Path.Combine( folder, "model.txt" ) );
		Directory.Delete( Path.Combine( folder, "motion" ), true );
		main.OnClickButtonTwo();

		// The archive is written beside the sample folder, in its parent directory.
		Assert.True( File.Exists( Path.Combine( Path.GetDirectoryName( folder ), "compressionFiles.zip" ) ) );
		Assert.Equal( "head body hip", File.ReadAllText( Path.Combine( folder, "model.txt" ) ) );
		Assert.Equal( new byte[] { 1, 2, 3, 250 }, File.ReadAllBytes( Path.Combine( folder, "motion", "idle.bin" ) ) );
	}

	[Fact]
	public void DownloadTestBringsTheServersVoiceFileIntoTheVoiceFolder()
	{
		m_Server = GameServer.Server.Start();
		// The "*" entry routes every host the game asks for to the local server.
		StandInHost.HostMap["*"] = "127.0.0.1:" + m_Server.Port;
		string voice = Path.Combine( StandInHost.PersistentDataPath, "ExternalFile", "Sound", "External", "Voice", "standin_voice.acb" );
		new GameObject( "DownloadTestMain" ).AddComponent<DownloadTestMain>();

		// 20 is the byte length of the text checked below (8 + 1 + 5 + 1 + 4 + 1 newline). Waiting
		// for the full length keeps the test from reading a partly written file.
		Assert.True( StandInHost.RunUntil( () => File.Exists( voice ) && new FileInfo( voice ).Length == 20, 5000 ) );

		Assert.Equal( "stand-in voice file\n", File.ReadAllText( voice ) );
		// File fetches are filtered out because their number depends on the file's size. The other
		// calls must arrive in exactly this order.
		Assert.Equal( new[] { "SystemService.getServerStatus", "AccountService.existingUserLogin", "ResourceService.getResourceList", "ResourceService.getVoiceList" },
			m_Server.Calls.FindAll( c => c != "ResourceService.getFile" ).ToArray() );
	}

	[Fact]
	public void DownloadTestBringsAVoiceFileOfExactlyOnePartAndEndsOnTheEmptyPartAfterIt()
	{
		m_Server = GameServer.Server.Start();
		StandInHost.HostMap["*"] = "127.0.0.1:" + m_Server.Port;
		// The server's voice file, for this test, exactly one part (1 MiB) long.
		string served = Path.Combine( m_Server.DataDirectory, "Files", "sound", "voice", "standin_voice.acb" );
		// The served file is kept so that finally can restore it for later tests using the same
		// data directory.
		byte[] original = File.ReadAllBytes( served );
		// The file becomes zero-filled and exactly kPartSize bytes long.
		File.WriteAllBytes( served, new byte[ GameServer.Server.kPartSize ] );
		try
		{
			string voice = Path.Combine( StandInHost.PersistentDataPath, "ExternalFile", "Sound", "External", "Voice", "standin_voice.acb" );
			new GameObject( "DownloadTestMain" ).AddComponent<DownloadTestMain>();

			Assert.True( StandInHost.RunUntil( () => File.Exists( voice ) && new FileInfo( voice ).Length == GameServer.Server.kPartSize, 5000 ) );
			// Two fetches are expected: the full part, then the empty part that ends the download.
			Assert.Equal( 2, m_Server.Calls.FindAll( c => c == "ResourceService.getFile" ).Count );
		}
		finally
		{
			File.WriteAllBytes( served, original );
		}
	}
	[Fact]
	public void OutputTestLoadsTheUsersSaveDataOnSRaisesTheMusicVolumeOnWAndSavesItOnA()
	{
		// Volume 7 is saved and then zeroed in memory. A final 8 therefore shows that S reloaded 7
		// from disk, W raised it to 8 and A wrote it back.
		CSaveDataManager save = CMonoSingleton<CSaveDataManager>.Instance;
		CUserParameter user = save.GetData<CUserParameter>( CSaveDataManager.eDATA_TYPE.eUSER_DATA );
		user.playerID = "100000001";
		user.musicVolume = 7;
		save.Save( CSaveDataManager.eDATA_TYPE.eUSER_DATA );
		user.musicVolume = 0;
		new GameObject( "OutputTest" ).AddComponent<OutputTest>();

		foreach( KeyCode key in new[] { KeyCode.S, KeyCode.W, KeyCode.A } )
		{
			Input.SetKey( key, true );
			Input.SetKey( key, false );
			StandInHost.Step();
		}

		string file = Path.Combine( save.GetPersistentDataPath(), "6f6af23ygz5cagsr6_wwbabbgd5tmsh7.enc" );
		// The raw file text is searched, so the field must appear there exactly as written.
		Assert.Contains( "\"musicVolume\":8", File.ReadAllText( file ) );
	}

	[Fact]
	public void TutorialCheckPlaysTheMainTutorialOnKeyAThroughItsPagesAndNotAgainOnceClosed()
	{
		// As the player runs the tool, in its own data folder: A plays tutorial (1, 1), next pages it, cancel closes it, A again.
		string tmp = Environment.GetEnvironmentVariable( "TMPDIR" );
		// The player prints labels and the tutorial flag to the console, so its output is
		// captured. The writer, TMPDIR and the player's start state are all restored in finally.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Type player = Type.GetType( "Program, player" );
		System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static;
		// The player's start state, as a new process has it (another test may have run the player before).
		Action fresh = () => { player.GetField( "s_bStarted", flags ).SetValue( null, false ); player.GetField( "s_TargetFrame", flags ).SetValue( null, -1 ); };
		fresh();
		// TMPDIR points the player's data folder into this test's folder.
		Environment.SetEnvironmentVariable( "TMPDIR", m_Folder );
		Console.SetOut( log );
		try {
			// The player runs 700 frames. A at frame 60 opens the tutorial, next clicks at 300 and
			// 330 page it to 3, cancel at 360 closes it, and A at 600 must not open it again.
			player.GetMethod( "Main", flags ).Invoke( null, new object[] { new string[] {
				"--scene", "TutorialCheck", "--frames", "700", "--key", "A@60", "--click", "OnNextClick:m_NextButton@300",
				"--click", "OnNextClick:m_NextButton@330", "--click", "OnCancelClick@360", "--key", "A@600" } } );
		} finally { Console.SetOut( console ); Environment.SetEnvironmentVariable( "TMPDIR", tmp ); fresh(); }

		string text = log.ToString();
		// The indexes check the order: title shown first, page 3 after it, and the flag line after
		// that. The whole log is passed as the failure message.
		int shown = text.IndexOf( "[label] m_Title: メインチュートリアル" ), last = text.IndexOf( "[label] m_NowPage: 3" ), flag = text.IndexOf( "Tutorial Flag On" );
		Assert.True( shown >= 0 && text.Contains( "[label] m_MaxPage: 3" ) && last > shown && flag > last, text );
		Assert.Contains( 1, CMonoSingleton<CSaveDataManager>.Instance.GetData<CSaveTutorialData>( CSaveDataManager.eDATA_TYPE.eTUTORIAL_DATA ).m_Data );
	}

	[Fact]
	public void SoundPlayerRegistersTheChosenFilesCueSheetWithCriAndShowsItPlaying()
	{
		// The manager is built inactive so its CRIWARE child, Sound holder and prefab are in place
		// before its Awake runs on activation.
		GameObject manager = new GameObject( "SoundPlayerSoundManager" );
		manager.SetActive( false );
		GameObject cri = new GameObject( "CRIWARE" );
		cri.transform.SetParent( manager.transform, false );
		CriAtom atom = cri.AddComponent<CriAtom>();
		new GameObject( "Sound" ).transform.SetParent( manager.transform, false );
		manager.AddComponent<CSoundPlayerSoundManager>().m_SoundPrefab = new GameObject( "SoundPrefab" );
		manager.SetActive( true );

		GameObject scene = new GameObject( "SoundPlayer" );
		// The scene is also held inactive while each UI slot gets its select label, a cue label
		// reading "3", a grid and an inactive entry template.
		scene.SetActive( false );
		CSoundPlayerMain main = scene.AddComponent<CSoundPlayerMain>();
		for( int i = 0; i < main.m_UIInfo.Length; i++ )
		{
			CSelectLabel select = new GameObject( "Select" + i ).AddComponent<CSelectLabel>();
			GameObject entry = new GameObject( "Entry" + i );
			entry.SetActive( false );
			entry.AddComponent<CFileNameListOriginal>().m_SelectLabel = select;
			main.m_UIInfo[i].m_SelectLabel = select;
			main.m_UIInfo[i].m_CueIDLabel = new GameObject( "Cue" + i ).AddComponent<UILabel>();
			main.m_UIInfo[i].m_CueIDLabel.text = "3";
			main.m_UIInfo[i].m_Grid = new GameObject( "Grid" + i ).AddComponent<UIGrid>();
			main.m_UIInfo[i].m_FileNameListOriginalObj = entry;
		}
		main.m_StatusObj = new GameObject[] { new GameObject( "Playing" ), new GameObject( "Stopped" ) };
		scene.SetActive( true );
		StandInHost.Step();

		// Passing true includes inactive entries in the count, which must be one more than the
		// sound list's length.
		CFileNameListOriginal[] entries = main.m_UIInfo[0].m_Grid.GetComponentsInChildren<CFileNameListOriginal>( true );
		Assert.Equal( new CSoundPlayerSoundList().m_soundList.Length + 1, entries.Length );
		entries[2].OnClick();
		main.OnPlay();

		// Playing the picked file must register exactly one cue sheet, named after the file and
		// pointing at its .acb path.
		CriAtomCueSheet sheet = Assert.Single( atom.cueSheets );
		Assert.Equal( "Sound/livebgm0001_44kHz", sheet.name );
		Assert.Equal( "Sound/livebgm0001_44kHz.acb", sheet.acbFile );
		// Status object 0 marks playing and object 1 marks stopped. OnStop swaps which one is
		// active.
		Assert.True( main.m_StatusObj[0].activeSelf );
		main.OnStop();
		Assert.True( main.m_StatusObj[1].activeSelf );
		Assert.False( main.m_StatusObj[0].activeSelf );
	}
}
