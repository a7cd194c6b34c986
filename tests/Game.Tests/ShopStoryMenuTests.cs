using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Shop, Story and Menu through their own classes, built as the player builds a scene (blank content), against the
/// game server stand-in on 127.0.0.1; a scene change is seen as the name of the scene that the game asks the host to load.
/// </summary>
public class ShopStoryMenuTests : IDisposable
{
	private readonly GameServer.Server m_Server;
	private readonly string m_sSaveDir = Path.Combine( Path.GetTempPath(), "ShopStoryMenuTests", Guid.NewGuid().ToString( "N" ) );
	private readonly List<string> m_Loaded = new List<string>();

	/// <summary>Reads the parameter that CSceneBase hands on to the next scene.</summary>
	private class Next : CSceneBase
	{
		public static CCreateSceneParameter Param { get { return m_CreateParam; } }
	}

	public ShopStoryMenuTests()
	{
		StandInHost.Reset();
		StandInHost.PersistentDataPath = m_sSaveDir;
		m_Server = GameServer.Server.Start();
		StandInHost.HostMap["*"] = "127.0.0.1:" + m_Server.Port;
		StandInHost.SceneLoader = m_Loaded.Add;
		new GameObject( "WWWTimer" ).AddComponent<WWWTimer>();
		GameObject mask = new GameObject( "ControlMask" );
		new GameObject( "MaskObj" ).AddComponent<BoxCollider2D>().transform.SetParent( mask.transform, false );
		mask.AddComponent<CControlMask>().m_MaskObject = mask;
		UnityEngine.Object.DontDestroyOnLoad( mask );
		CAsGetNowPlayerStatusAll status = new CAsGetNowPlayerStatusAll();
		status.stone_num = 10;
		status.free_stone_num = 5;
		CMonoSingleton<CParamManager>.Instance.m_PlayerParam.SetPlayerParam( status );
	}

	public void Dispose()
	{
		StandInHost.SceneLoader = null;
		StandInHost.HostMap.Clear();
		StandInHost.Reset();
		m_Server.Stop();
		try { Directory.Delete( m_sSaveDir, true ); } catch( IOException ) { }
	}

	[Fact]
	public void ShopItemBoughtWithStonesSendsItsRequestAndTheStonesGoDown()
	{
		// What CShop.FuncItemBuy hands to its network for the item store's first item (paid with stones).
		CShopNetwork network = new GameObject( "Shop" ).AddComponent<CShopNetwork>();
		network.SetMstItemStoreID( "1" );
		network.SetCurrencyItemID( 1 );

		network.Request( (int)CShopNetwork.eREQUEST_TYPE.eREQUEST_BUY_ITEM );

		Assert.True( StandInHost.RunUntil( () => !network.isRequest(), 5000 ) );
		Assert.Contains( "ShopService.buyItem", m_Server.Calls );
		Assert.Empty( network.GetStatusCodes() );
		Assert.Equal( 14, CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetAllStarStoneNum() );
	}

	[Fact]
	public void MenuTermsWindowOpensAndClosesThenAnItemLoadsItsScene()
	{
		CMenu menu = Scene<CMenu>();
		StandInHost.RunFrames( 90 );

		menu.OnItemClick( new GameObject( "Agreement" ) );
		Assert.True( StandInHost.RunUntil( menu.m_AgreementWebview.GetVisible, 300 ) );
		StandInHost.RunFrames( 90 );
		// The credit window, never opened, has ended its animation too: the back button closes the terms.
		menu.TouchBackButton( null );
		Assert.False( menu.m_AgreementWebview.GetVisible() );
		menu.OnItemClick( new GameObject( "Story" ) );

		Assert.True( StandInHost.RunUntil( () => m_Loaded.Contains( "Story" ), 600 ) );
	}

	[Fact]
	public void MenuReturnToTitleConfirmedKeepsTheMaskUpUntilTheTitleLoads()
	{
		CMenu menu = Scene<CMenu>();
		StandInHost.RunFrames( 90 );

		menu.OnItemClick( new GameObject( "ToTitle" ) );
		menu.m_Popup.ButtonClick( new GameObject( "YesButton" ) );
		StandInHost.Step();

		// A tap on another item while the menu plays out is masked and cannot change where it goes.
		Assert.True( CMonoSingleton<CControlMask>.Instance.GetActive() );
		Assert.True( StandInHost.RunUntil( () => m_Loaded.Contains( "Title" ), 600 ) );
	}

	[Fact]
	public void StoryPickedLoadsAdventureWithItsScriptAndComesBackRead()
	{
		// The story master where the start's download leaves it; the story screen reads it from there.
		string tables = Path.Combine( m_sSaveDir, "ExternalFile", "Data", "Table" );
		Directory.CreateDirectory( tables );
		File.Copy( Path.Combine( m_Server.DataDirectory, "Files", "Data", "Table", "mst_story.enc" ), Path.Combine( tables, "mst_story.enc" ) );
		// The player's start brings its own timer and control mask (the DontDestroyManager, kept across scenes).
		UnityEngine.Object.DestroyImmediate( GameObject.Find( "WWWTimer" ) );
		UnityEngine.Object.DestroyImmediate( GameObject.Find( "ControlMask" ) );
		StoryTests.JoinPlayer( m_Loaded );
		Application.LoadLevel( "Story" );
		StandInHost.Step();
		CStoryMain story = UnityEngine.Object.FindObjectOfType<CStoryMain>();
		Assert.True( StandInHost.RunUntil( () => story.m_StorySchool.m_SchoolClassPanel[ 0 ].m_UnreadLabel.text == "1" && !CMonoSingleton<CTableManager>.Instance.isLoad( CTableManager.eTABLE_TYPE.eMST_STORY ), 3000 ) );

		// The taps on class 1, its title's row and the story's row: each list is made from the story list.
		story.m_StorySchool.SetSelectedClassPanel( 1 );
		Assert.Equal( "第1話", story.m_StorySchool.m_SchoolTitleListParam.m_OriginalTitleLabel.text );
		story.m_StorySchool.SetSelectedTitlePanel( "第1話" );
		Assert.Equal( 1, story.m_StorySchool.m_SchoolStoryListParam.m_Grid.transform.childCount );
		story.m_StorySchool.SetSelectedStoryPanel( story.m_StorySchool.m_SchoolStoryListParam.m_OriginalTitleLabel.text );

		Assert.True( StandInHost.RunUntil( () => m_Loaded.Contains( "Adventure" ), 600 ) );
		CAdventure.CAdventureCreateParam param = Assert.IsType<CAdventure.CAdventureCreateParam>( Next.Param );
		Assert.Equal( 2, param.m_iScriptID );
		Assert.Equal( 2, param.m_iWordsID );
		Assert.Equal( (int)CSceneList.eSCENE.eSTORY, param.m_iBackSceneID );
		Assert.Equal( 1, CMonoSingleton<CParamManager>.Instance.m_StoryParam.m_SelectedStoryMstID );

		// The user taps through the story's script to its end; it reports the story read and goes back, and the list
		// comes back with it read.
		m_Loaded.Clear();
		CAdventure adv = UnityEngine.Object.FindObjectOfType<CAdventure>();
		Assert.Equal( "Line one.", StoryTests.ReadAndTap( adv ) );
		Assert.Equal( "Line two.", StoryTests.ReadAndTap( adv ) );
		Assert.Equal( "Choice one", StoryTests.Choose( adv, 0 ) );
		Assert.Equal( "Choice one taken.", StoryTests.ReadAndTap( adv ) );
		Assert.Equal( "Last line.", StoryTests.ReadAndTap( adv ) );
		Assert.True( StandInHost.RunUntil( () => m_Loaded.Contains( "Story" ), 3000 ) );
		Assert.Contains( "StoryService.endStory", m_Server.Calls );
		story = UnityEngine.Object.FindObjectOfType<CStoryMain>();
		Assert.True( StandInHost.RunUntil( () => story.GetUnreadNum( 1, 0, string.Empty, string.Empty ) == 0, 3000 ) );
		Assert.Equal( 2, m_Server.Calls.FindAll( c => c == "InformationService.getStoryList" ).Count );
	}

	/// <summary>A scene's main class as the player builds it: its blank content and the common UI.</summary>
	private static T Scene<T>() where T : Component
	{
		Type player = Type.GetType( "Program, player" );
		MethodInfo fill = player.GetMethod( "FillPlaceholders", BindingFlags.Static | BindingFlags.NonPublic );
		GameObject go = new GameObject( typeof( T ).Name );
		go.SetActive( false );
		player.GetField( "s_SceneMain", BindingFlags.Static | BindingFlags.NonPublic ).SetValue( null, go );
		T scene = go.AddComponent<T>();
		fill.Invoke( null, new object[] { go, scene, 0 } );
		foreach( Type common in new Type[] { typeof( CCommonStatus ), typeof( CCommonMenu ), typeof( CBackButtonView ) } )
		{
			if( UnityEngine.Object.FindObjectOfType( common ) != null ) continue;
			GameObject ui = new GameObject( common.Name );
			fill.Invoke( null, new object[] { ui, ui.AddComponent( common ), 0 } );
		}
		go.SetActive( true );
		StandInHost.RunFrames( 30 );
		return scene;
	}
}
