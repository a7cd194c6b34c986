using System;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// The core: save data through CSaveDataManager, a scene change through the scene manager, a table
/// loaded by CTableManager through CResourceManager's file lists.
/// </summary>
public class CoreTests : IDisposable
{
	private readonly string m_Folder = Path.Combine( Path.GetTempPath(), "core-tests-" + Guid.NewGuid().ToString( "N" ) );

	/// <summary>Reads the parameter that CSceneBase hands on to the next scene.</summary>
	private class CreateParamProbe : CSceneBase
	{
		public static CCreateSceneParameter Current { get { return m_CreateParam; } }
	}

	public CoreTests()
	{
		StandInHost.Reset();
		StandInHost.PersistentDataPath = Path.Combine( m_Folder, "persistent" );
		StandInHost.TemporaryCachePath = Path.Combine( m_Folder, "cache" );
		RegisterLoaderPrefab();
	}

	public void Dispose()
	{
		StandInHost.SceneLoader = null;
		StandInHost.Reset();
		try { Directory.Delete( m_Folder, true ); } catch ( IOException ) { }
	}

	/// <summary>The prefab that CHTLoadResourceManager.GetInstance loads, kept out of the scene.</summary>
	private static void RegisterLoaderPrefab()
	{
		GameObject store = new GameObject( "(prefabs)" );
		store.SetActive( false );
		GameObject loader = new GameObject( "HTLoadResourceManager" );
		loader.transform.SetParent( store.transform, false );
		loader.AddComponent<CHTLoadResourceManager>();
		StandInHost.Prefabs["HTAssets/HTLoadResourceManager"] = loader;
	}

	[Fact]
	public void SaveDataWrittenByTheManagerIsReadBackByANewOne()
	{
		CSaveDataManager first = CMonoSingleton<CSaveDataManager>.Instance;
		CUserParameter user = first.GetData<CUserParameter>( CSaveDataManager.eDATA_TYPE.eUSER_DATA );
		user.playerID = "100000123";
		user.musicVolume = 7;
		first.Save( CSaveDataManager.eDATA_TYPE.eUSER_DATA );

		StandInHost.Reset();
		RegisterLoaderPrefab();
		CSaveDataManager second = CMonoSingleton<CSaveDataManager>.Instance;
		Assert.NotSame( first, second );
		Assert.NotEqual( "100000123", second.GetData<CUserParameter>( CSaveDataManager.eDATA_TYPE.eUSER_DATA ).playerID );

		second.Load<CUserParameter>( CSaveDataManager.eDATA_TYPE.eUSER_DATA );

		CUserParameter read = second.GetData<CUserParameter>( CSaveDataManager.eDATA_TYPE.eUSER_DATA );
		Assert.Equal( "100000123", read.playerID );
		Assert.Equal( 7, read.musicVolume );
	}

	[Fact]
	public void UnreadableSaveFileLeavesTheLoadedDataAsItWas()
	{
		CSaveDataManager manager = CMonoSingleton<CSaveDataManager>.Instance;
		CUserParameter user = manager.GetData<CUserParameter>( CSaveDataManager.eDATA_TYPE.eUSER_DATA );
		user.playerID = "100000789";
		manager.Save( CSaveDataManager.eDATA_TYPE.eUSER_DATA );
		string file = Assert.Single( Directory.GetFiles( manager.GetPersistentDataPath(), "*.enc" ) );
		File.WriteAllText( file, "{ not json" );

		manager.Load<CUserParameter>( CSaveDataManager.eDATA_TYPE.eUSER_DATA );

		Assert.Same( user, manager.GetData<CUserParameter>( CSaveDataManager.eDATA_TYPE.eUSER_DATA ) );
		Assert.Equal( "100000789", user.playerID );
	}

	[Fact]
	public void SceneChangeLandsInTheNextScenesMainClassWithItsParameter()
	{
		MakeSceneHost();
		CRankingMain.CRankingMainCreateParam param = new CRankingMain.CRankingMainCreateParam();

		CMonoSingleton<CSceneManager>.Instance.ChangeScene( (int)CSceneList.eSCENE.eRANKING, param );

		Assert.True( StandInHost.RunUntil( () => CMonoSingleton<CSceneManager>.Instance.IsChangeSceneEnd(), 300 ) );
		Assert.Equal( "Ranking", Application.loadedLevelName );
		Assert.NotNull( UnityEngine.Object.FindObjectOfType<CRankingMain>() );
		Assert.Same( param, CreateParamProbe.Current );
		Assert.Equal( (int)CSceneList.eSCENE.eRANKING, CMonoSingleton<CSceneManager>.Instance.GetSceneID() );
	}

	[Fact]
	public void ChangeToTheSameSceneRunsOnlyWhenAllowedOnce()
	{
		MakeSceneHost();
		CSceneManager scenes = CMonoSingleton<CSceneManager>.Instance;
		scenes.ChangeScene( (int)CSceneList.eSCENE.eRANKING, null, true );
		Assert.True( StandInHost.RunUntil( scenes.IsChangeSceneEnd, 300 ) );
		UnityEngine.Object before = UnityEngine.Object.FindObjectOfType<CRankingMain>();

		scenes.ChangeScene( (int)CSceneList.eSCENE.eRANKING, null, true );
		Assert.True( scenes.IsChangeSceneEnd() );

		scenes.SetApplySameSceneOnce( true );
		scenes.ChangeScene( (int)CSceneList.eSCENE.eRANKING, null, true );
		Assert.False( scenes.IsChangeSceneEnd() );
		Assert.True( StandInHost.RunUntil( scenes.IsChangeSceneEnd, 300 ) );
		Assert.NotSame( before, UnityEngine.Object.FindObjectOfType<CRankingMain>() );
	}

	[Fact]
	public void TableIsLoadedFromItsListedFileAndReadByID()
	{
		CTableManager tables = MakeTableManager();

		tables.LoadRequest( CTableManager.eTABLE_TYPE.eTIPS_LIST_CLIENT );

		Assert.True( StandInHost.RunUntil( () => !tables.isLoad(), 300 ) );
		CTipsList.CTipsData tip = Array.Find( tables.m_TipsListClient.TipsList, t => t.ID == 2 );
		Assert.Equal( 1, tip.CategoryID );
		Assert.StartsWith( "プレゼントボックス", tip.Text );
	}

	[Fact]
	public void TipsOfACategoryThatNoTipHasHideThePanel()
	{
		CTableManager tables = MakeTableManager();
		tables.LoadRequest( CTableManager.eTABLE_TYPE.eTIPS_LIST_CLIENT );
		Assert.True( StandInHost.RunUntil( () => !tables.isLoad(), 300 ) );
		// The shipped tips are of categories 1 and 2 only.
		CTipsManager tips = Built<CTipsManager>();

		tips.StartTips( 3, 3 );

		Assert.False( tips.m_RootObj.activeSelf );
	}

	[Fact]
	public void MasterTableIsReadFromItsDownloadedFileAndReadByKey()
	{
		// A master table (category 12) is read from the downloaded file that its file list names.
		string folder = Path.Combine( StandInHost.PersistentDataPath, "ExternalFile", "Data", "Table" );
		Directory.CreateDirectory( folder );
		File.WriteAllText( Path.Combine( folder, "mst_config.enc" ),
			"{\"mst_config\":{\"STAMINA_HEAL_INTERVAL\":{\"config_key\":\"STAMINA_HEAL_INTERVAL\",\"int_value\":300}}}", new UTF8Encoding( false ) );
		CTableManager tables = MakeTableManager();

		tables.LoadRequest( CTableManager.eTABLE_TYPE.eMST_CONFIG );

		Assert.True( StandInHost.RunUntil( () => !tables.isLoad(), 1000 ) );
		Assert.Equal( 300, tables.m_MstConfig.mst_config.STAMINA_HEAL_INTERVAL.int_value );
	}

	[Fact]
	public void MasterTableMissingOnDiskIsDownloadedFromTheServerAndReadByKey()
	{
		// As in AfterTitle: the resource list is fetched and saved, then a table that is not on disk is
		// fetched from the server stand-in by the resource manager before the table manager reads it.
		GameServer.Server server = GameServer.Server.Start();
		StandInHost.HostMap["*"] = "127.0.0.1:" + server.Port;
		try
		{
			CTableManager tables = MakeTableManager();
			CDownloadManager download = CMonoSingleton<CDownloadManager>.Instance;
			download.DownloadResourceListAndSave( CDownloadManager.eDownload_Mode.eDM_NORMAL );
			Assert.True( StandInHost.RunUntil( download.IsEnd, 3000 ) );

			tables.LoadRequest( CTableManager.eTABLE_TYPE.eMST_CHARACTER );

			Assert.True( StandInHost.RunUntil( () => !tables.isLoad(), 3000 ) );
			Assert.Equal( "ひかり", tables.m_MstCharacter.GetMstCharacter( 1 ).first_name );
			Assert.True( File.Exists( Path.Combine( StandInHost.PersistentDataPath, "ExternalFile", "Data", "Table", "mst_character.enc" ) ) );
		}
		finally
		{
			StandInHost.HostMap.Clear();
			server.Stop();
		}
	}

	[Fact]
	public void ArtWithNoFileLoadsBlankOfItsTypeAndACopiedModelsNamedChildReachesTheMotionCode()
	{
		// As the player starts: a blank is filled by its rule (the names the code looks up, the motion ids' parameters).
		System.Reflection.MethodInfo fill = System.Type.GetType( "Program, player" ).GetMethod( "BlankFill", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static );
		StandInHost.BlankFill = ( a_Blank, a_Path ) => fill.Invoke( null, new object[] { a_Blank, a_Path } );
		CTableManager tables = MakeTableManager();
		tables.LoadRequest( CTableManager.eTABLE_TYPE.eMUSIC_MOTIONLIST );
		Assert.True( StandInHost.RunUntil( () => tables.m_MusicMotionList != null, 300 ) );
		CResourceManager res = CMonoSingleton<CResourceManager>.Instance;
		int morph = res.Load( 8, 1 );	// data (a morph table) that is not shipped stays missing

		GameObject model = UnityEngine.Object.Instantiate( Resources.Load<GameObject>( "Data/3D/chara/not_shipped" ) );
		CCustomMotion motion = new CCustomMotion();
		motion.LoadMotion( model, 1 );	// finds the copy's "neck" and loads the controllers of Data/FileList/filelist_6

		Assert.True( StandInHost.RunUntil( () => { motion.Update(); return motion.IsLoadEnd() && res.IsLoadEnd( morph ); }, 300 ) );
		Assert.True( StandInHost.IsBlank( model ) );
		Assert.Equal( "1", motion.GetParamNameHead( 1 ) );
		Assert.Null( res.GetData( morph ) );
	}

	[Fact]
	public void TapOnHomesIdolHitsItsCollisionModelAndPlaysTheHomeActionListsAction()
	{
		// As a user runs it: the start to Home, the information window closed, the tutorial paged and closed, then a tap (the touch's release).
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut( log );
		try {
			System.Type.GetType( "Program, player" ).GetMethod( "Main", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static ).Invoke( null,
				new object[] { new string[] { "--scene", "Home", "--frames", "720", "--click", "OnCrossButtonClick@200", "--click", "OnNextClick:m_NextButton@300", "--click", "OnNextClick:m_NextButton@330", "--click", "OnCancelClick@360", "--key", "Mouse0@700" } } );
		} finally { Console.SetOut( console ); }
		// CHome's ray meets the blank collision model, which holds the parts that CHome names; the tap's action plays in the same frame.
		Assert.Matches( @"\[CommunicationMotionSetup\] MotionID::1\n((?!\[label\]).*\n)*m_CollisionModel\n", log.ToString() );
		Assert.NotNull( UnityEngine.Object.FindObjectOfType<CHome>().m_CollisionModel.transform.Find( "FACE" ).GetComponent<CapsuleCollider>() );
	}

	[Fact]
	public void ResourceSlotTakenByAPathLoadIsNotSharedByItsOldIdsAndACategoryWithNoListIsNoBundle()
	{
		MakeTableManager();
		CResourceManager res = CMonoSingleton<CResourceManager>.Instance;
		int json = res.Load( (int)CResourceManager.eRESOURCE_TYPE.eJSON, (int)CResourceBank.JSON.MST_GACHA_RESOURCE );
		Assert.True( StandInHost.RunUntil( () => res.IsLoadEnd( json ), 100 ) );
		res.Unload( json );

		int path = res.Load( "Data/FileList/initlist" );
		Assert.Equal( json, path );
		Assert.NotEqual( path, res.Load( (int)CResourceManager.eRESOURCE_TYPE.eJSON, (int)CResourceBank.JSON.MST_GACHA_RESOURCE ) );
		// A load from the sound list (category 3), a bundle that this cache does not hold, takes its slot and goes on.
		Assert.True( res.Load( 3, 1 ) >= 0 );
	}

	[Fact]
	public void WindowWithNoAnimatorRunsTheCallbackOfItsAnimation()
	{
		CWindowBase window = new GameObject( "Window" ).AddComponent<CWindowBase>();
		bool shown = false;

		window.PlayAnimation( true, () => shown = true );
		StandInHost.RunFrames( 2 );

		Assert.True( shown );
	}

	/// <summary>The resource manager with the game's init list, and a started table manager.</summary>
	private static CTableManager MakeTableManager()
	{
		GameObject go = new GameObject( "ResourceManager" );
		go.SetActive( false );
		go.AddComponent<CResourceManager>().m_InitListPath = "Data/FileList/initlist";
		go.SetActive( true );
		CTableManager tables = CMonoSingleton<CTableManager>.Instance;
		StandInHost.Step();
		return tables;
	}

	/// <summary>An object with a component as the player builds one (its FillPlaceholders: blank content, the components
	/// that its code takes).</summary>
	private static T Built<T>() where T : Component
	{
		GameObject go = new GameObject( typeof( T ).Name );
		go.SetActive( false );
		T c = go.AddComponent<T>();
		System.Type.GetType( "Program, player" ).GetMethod( "FillPlaceholders", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic ).Invoke( null, new object[] { go, c, 0 } );
		go.SetActive( true );
		return c;
	}

	/// <summary>What a scene change needs around it: the timer and control mask that the DontDestroyManager holds, and a
	/// loader that builds the scene's main class as CSceneList names it.</summary>
	private static void MakeSceneHost()
	{
		StandInHost.SceneLoader = LoadMainClass;
		new GameObject( "WWWTimer" ).AddComponent<WWWTimer>();
		GameObject mask = new GameObject( "ControlMask" );
		GameObject maskObj = new GameObject( "MaskObj" );
		maskObj.transform.SetParent( mask.transform, false );
		maskObj.AddComponent<BoxCollider2D>();
		mask.AddComponent<CControlMask>().m_MaskObject = mask;
		UnityEngine.Object.DontDestroyOnLoad( mask );
	}

	private static void LoadMainClass( string a_SceneName )
	{
		foreach ( CSceneList.stSceneInfo info in CSceneList.m_SceneInfo ) {
			if ( info.m_sceneName == a_SceneName ) {
				new GameObject( info.m_className ).AddComponent( typeof( CSceneList ).Assembly.GetType( info.m_className ) );
			}
		}
	}
}
