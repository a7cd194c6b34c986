/*
 * Drives the menu and activity scenes end to end. Most tests build a scene's main component
 * through the helpers, call its UI handlers, and step frames on StandInHost until a web view
 * shows, a label fills or a scene name lands in m_Loaded. The constructor sets up shared static
 * state: the host map pointing at the local GameServer, the save directory, the scene loader hook,
 * the control mask, the hidden prefab store, and the player and idol parameters. Dispose clears
 * that state again. Scenes and their placeholder content come from the player's Program class
 * through reflection, and its scene-main field is cleared before each build.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The menu's and activity's screens through their own scene classes, built as the player builds a scene (blank
/// content), against the game server stand-in on 127.0.0.1; a scene change is seen as the name of the scene that the
/// game asks the host to load.
/// </summary>
public class MenuActivityScreensTests : IDisposable
{
	private readonly GameServer.Server m_Server;
	/// <summary>
	/// A fresh GUID-named folder per test instance keeps each test's saves apart, and Dispose
	/// deletes it.
	/// </summary>
	private readonly string m_sSaveDir = Path.Combine( Path.GetTempPath(), "MenuActivityScreensTests", Guid.NewGuid().ToString( "N" ) );
	/// <summary>
	/// Collects every scene name passed to StandInHost.SceneLoader; assertions only use Contains,
	/// so order and repeats do not matter.
	/// </summary>
	private readonly List<string> m_Loaded = new List<string>();

	/// <summary>The parameter that CSceneBase hands on to the next scene (none at the start).</summary>
	private class Next : CSceneBase
	{
		/// <summary>
		/// Gives the tests read and write access to the static create parameter inherited from
		/// CSceneBase, so they can check what a scene leaves for the next one and clear it between
		/// tests.
		/// </summary>
		public static CCreateSceneParameter Param { get { return m_CreateParam; } set { m_CreateParam = value; } }
	}

	public MenuActivityScreensTests()
	{
		// Reset runs first so that it cannot wipe the save path, host map and loader set just
		// below.
		StandInHost.Reset();
		StandInHost.PersistentDataPath = m_sSaveDir;
		m_Server = GameServer.Server.Start();
		// The "*" key sends every host name the game uses to the server's loopback port.
		StandInHost.HostMap["*"] = "127.0.0.1:" + m_Server.Port;
		StandInHost.SceneLoader = m_Loaded.Add;
		// The parameter is static, so one left by an earlier test would otherwise show up in this
		// test's Next.Param assertions.
		Next.Param = null;
		new GameObject( "WWWTimer" ).AddComponent<WWWTimer>();
		GameObject mask = new GameObject( "ControlMask" );
		// The mask's collider sits on a child object, while m_MaskObject is the root;
		// DontDestroyOnLoad keeps the mask alive across scene loads.
		new GameObject( "MaskObj" ).AddComponent<BoxCollider2D>().transform.SetParent( mask.transform, false );
		mask.AddComponent<CControlMask>().m_MaskObject = mask;
		UnityEngine.Object.DontDestroyOnLoad( mask );
		GameObject store = new GameObject( "(prefabs)" );
		// Because the store is inactive, the loader under it never wakes as a live object;
		// StandInHost.Prefabs serves it as the prefab for its path.
		store.SetActive( false );
		GameObject loader = new GameObject( "HTLoadResourceManager" );
		loader.transform.SetParent( store.transform, false );
		loader.AddComponent<CHTLoadResourceManager>();
		StandInHost.Prefabs["HTAssets/HTLoadResourceManager"] = loader;
		// This player ID later appears in the expected page URLs and in the data-change user ID
		// label.
		CMonoSingleton<CParamManager>.Instance.m_LoginParam.PlayerID = "100000001";
		CAsGetMyCharacter idol = new CAsGetMyCharacter();
		idol.mst_character_id = 1;
		idol.mst_class_id = 1;
		CMonoSingleton<CParamManager>.Instance.m_IdolParam.SetSelectIdolParam( idol );
	}

	public void Dispose()
	{
		// The loader hook and next-scene parameter are cleared before Reset, and the server is
		// stopped before the save folder is removed.
		StandInHost.SceneLoader = null;
		Next.Param = null;
		StandInHost.HostMap.Clear();
		StandInHost.Reset();
		m_Server.Stop();
		// An IOException while deleting is swallowed so teardown still completes; any other
		// exception still propagates.
		try { Directory.Delete( m_sSaveDir, true ); } catch( IOException ) { }
	}

	[Fact]
	public void HelpPageOpensInTheWebViewClosesAndBackGoesToTheMenu()
	{
		CHelp help = Scene<CHelp>();

		help.OnClickMenu( new GameObject( "Question" ) );
		Assert.True( StandInHost.RunUntil( help.m_WebView.GetVisible, 300 ) );
		Assert.EndsWith( "Html/help/help2/help.html", Page( help.m_WebView ) );
		// The first back press only hides the web view and leaves the scene open.
		help.TouchBackButton( null );
		Assert.False( help.m_WebView.GetVisible() );
		// These frames let the close finish; the second back press then leaves the scene for Menu.
		StandInHost.RunFrames( 100 );
		help.TouchBackButton( null );

		Assert.True( StandInHost.RunUntil( () => m_Loaded.Contains( "Menu" ), 600 ) );
	}

	[Fact]
	public void SupportContactOpensThePrivacyPageAndBackClosesItThenGoesToTheMenu()
	{
		CSupportMain support = Scene<CSupportMain>();
		// Reads a non-public field through Get, which takes the field as declared on CSupportMain.
		CWebView privacy = Get<CWebView>( support, "m_PrivacyWebview" );

		Get<CSupport>( support, "m_Main" ).OnClickContact();
		StandInHost.RunFrames( 100 );
		Get<CSupportContact>( support, "m_Contact" ).OnClickPrivacy();
		Assert.True( StandInHost.RunUntil( privacy.GetVisible, 300 ) );
		// The first back press closes the privacy page; the second one leaves for Menu.
		support.OnClickBack();
		Assert.False( privacy.GetVisible() );
		support.OnClickBack();

		Assert.True( StandInHost.RunUntil( () => m_Loaded.Contains( "Menu" ), 600 ) );
	}

	[Fact]
	public void StatusBarsIdolButtonWhileTheSupportContactIsOpenGoesToIdolSelect()
	{
		CSupportMain support = Scene<CSupportMain>();
		Get<CSupport>( support, "m_Main" ).OnClickContact();
		StandInHost.RunFrames( 100 );

		// The status bar hands itself, with the scene of the button pressed, to the scene.
		CCommonStatus status = CMonoSingleton<CCommonStatus>.Instance;
		status.m_SceneID = (int)SCENE_NAME.SELECT_IDOL;
		support.ChangeStatusScene( status );

		Assert.True( StandInHost.RunUntil( () => m_Loaded.Contains( "IdolSelect" ), 600 ) );
	}

	[Fact]
	public void DataChangeShowsTheStepsThenIssuesAndShowsAPassword()
	{
		// CDataChangeNetwork is added before CDataChange, so it is already on the object when
		// CDataChange is added and filled.
		CDataChange change = Scene<CDataChange>( typeof( CDataChangeNetwork ) );

		change.OnClickMenu( new GameObject( "Process" ) );
		Assert.True( StandInHost.RunUntil( change.m_Webview.GetVisible, 300 ) );
		change.TouchBackButton( null );
		Assert.True( StandInHost.RunUntil( () => !change.m_Webview.GetVisible(), 300 ) );
		StandInHost.RunFrames( 30 );
		change.OnClickMenu( new GameObject( "Pass" ) );
		StandInHost.RunFrames( 5 );
		// A bare object named YesButton stands in for the popup's own button.
		change.m_Popup.ButtonClick( new GameObject( "YesButton" ) );

		// The password comes back from the createTransitionPassword call, which the next line
		// checks was made.
		Assert.True( StandInHost.RunUntil( () => change.m_UserPass.text == "12345678", 3000 ) );
		Assert.Contains( "AccountService.createTransitionPassword", m_Server.Calls );
		Assert.Equal( "100000001", change.m_UserID.text );
	}

	[Fact]
	public void DataChangeKeepsTheInputMaskOnWhileThePasswordPopupOpens()
	{
		CDataChange change = Scene<CDataChange>( typeof( CDataChangeNetwork ) );
		CControlMask mask = CMonoSingleton<CControlMask>.Instance;

		change.OnClickMenu( new GameObject( "Pass" ) );
		StandInHost.RunFrames( 5 );

		// The mask is still on 5 frames after the click, and must go off within the limit.
		Assert.True( mask.GetActive() );
		Assert.True( StandInHost.RunUntil( () => !mask.GetActive(), 300 ) );
	}

	[Fact]
	public void ActivityGetsTheEventsAndAFestivalIconLoadsItsEventTop()
	{
		CActivityMain activity = Scene<CActivityMain>();
		CLiveFes fes = Get<CLiveFes>( activity, "m_LiveFes" );
		GameObject icon = Get<GameObject>( fes, "m_Icon" );
		// The scene's icon object gets a CEventIcon, which is filled the same way a built
		// component is.
		Fill( icon, icon.AddComponent<CEventIcon>() );
		// Waits until the event list request has stored exactly one event.
		Assert.True( StandInHost.RunUntil( () => CMonoSingleton<CParamManager>.Instance.m_EventParam.m_EventList.Count == 1, 3000 ) );
		StandInHost.RunFrames( 30 );

		activity.MainToLiveFes();
		// The first active CEventIcon under m_IconRoot is the one passed in.
		activity.LiveFesToEvent( Get<GameObject>( fes, "m_IconRoot" ).GetComponentInChildren<CEventIcon>() );

		Assert.True( StandInHost.RunUntil( () => m_Loaded.Contains( "EventTop" ), 600 ) );
		// Picking that icon selects event 1 from the list.
		Assert.Equal( 1, CMonoSingleton<CParamManager>.Instance.m_EventParam.m_SelectMstEventID );
	}

	[Fact]
	public void SettingVoiceVolumeChangedPlaysTheIdolsVoiceSampleThroughTheSoundManager()
	{
		// The resource manager is built before the sound manager and table load that rely on it.
		ResourceManager();
		CSoundManager sound = (CSoundManager)Built( typeof( CSoundManager ) );
		CTableManager tables = CMonoSingleton<CTableManager>.Instance;
		StandInHost.Step();
		// The voice sample table is requested and the test waits until isLoad reports false.
		tables.LoadRequest( CTableManager.eTABLE_TYPE.eSETTING_VOICE_SAMPLE );
		Assert.True( StandInHost.RunUntil( () => !tables.isLoad(), 300 ) );
		CVolume volume = (CVolume)Built( typeof( CVolume ) );
		// SetNow pushes the current option values onto the bars before one bar is changed.
		volume.SetNow();

		volume.m_VoiceBar.value = 0.5f;
		// GetNow reads the bars back; a voice bar at 0.5 becomes VolumeVoice 5, and the change
		// plays a voice sample.
		volume.GetNow();

		Assert.Equal( 5, CMonoSingleton<CParamManager>.Instance.m_OptionParam.VolumeVoice );
		Assert.True( sound.IsPlaying( CSoundManager.eSoundType.eST_VOICE ) );
	}

	[Fact]
	public void EventTopShowsItsTopDataOpensItsItemListAndStartsTheEventsLive()
	{
		// The resident managers (resource manager with the game's file lists, tutorial), and the selected event of the
		// event list; its atlases are file list 2's data 1, a blank atlas.
		ResourceManager();
		StandInHost.Prefabs["Data/2D/so_att_add_thumb_001"] = new GameObject( "so_att_add_thumb_001" ).AddComponent<UIAtlas>().gameObject;
		Built( typeof( CTutorialMain ) );
		CMonoSingleton<CTableManager>.Instance.m_TutorialResource = new CTutorialResource();
		// An empty tutorial list means no tutorial steps are found.
		CMonoSingleton<CTableManager>.Instance.m_TutorialResource.tutorial_data = new CTutorialResource.CTutorialData[0];
		CAsGetEventList entry = new CAsGetEventList();
		entry.mst_event_id = 1;
		// The chained assignment sets the resource, point and decoration resource IDs all to 1.
		entry.resource_id = entry.point_resource_id = entry.decoration_resource_id = 1;
		CEventParam events = CMonoSingleton<CParamManager>.Instance.m_EventParam;
		events.m_EventList.Add( entry );
		events.m_SelectMstEventID = 1;
		CEventMain top = Scene<CEventMain>();
		CWebView web = Get<CWebView>( top, "m_WebView" );

		// The next-item label fills from the getTopData reply checked below.
		Assert.True( StandInHost.RunUntil( () => Get<UILabel>( top, "m_NextItemLabel" ).text == "Sample", 3000 ) );
		Assert.Contains( "EventService.getTopData", m_Server.Calls );
		Assert.Equal( "2026/1/1 0:00 ～ 2099/12/31 23:59", Get<UILabel>( top, "m_EventPeriod" ).text );
		top.OnItemListOpen();
		Assert.True( StandInHost.RunUntil( web.GetVisible, 300 ) );
		// The item list URL carries event 1 and the player's ID.
		Assert.EndsWith( "php/event/?template=index&event=1&id=100000001", Page( web ) );
		top.OnItemListClose();
		// Closing the item list deactivates m_HTML.
		Assert.True( StandInHost.RunUntil( () => !Get<GameObject>( top, "m_HTML" ).activeSelf, 300 ) );
		top.OnLiveStartClick();

		Assert.True( StandInHost.RunUntil( () => m_Loaded.Contains( "MusicSelect" ), 600 ) );
		// The cast throws unless the event top handed the music select create parameter on;
		// m_bEvent marks the start as an event live.
		Assert.True( ( (CStageSelectMain.CMusicSelectMainCreateParam)Next.Param ).m_bEvent );
	}

	[Fact]
	public void StreetLiveAndManageItemsLoadTheScenesTheyName()
	{
		// The resident tutorial manager and table, with no tutorial for the manage screen.
		Built( typeof( CTutorialMain ) );
		CMonoSingleton<CTableManager>.Instance.m_TutorialResource = new CTutorialResource();
		CMonoSingleton<CTableManager>.Instance.m_TutorialResource.tutorial_data = new CTutorialResource.CTutorialData[0];
		// ItemClick picks its target scene from the name of the clicked object.
		Scene<CManageMain>().ItemClick( new GameObject( "CostumeManage" ) );
		Assert.True( StandInHost.RunUntil( () => m_Loaded.Contains( "CostumeStrengthening" ), 600 ) );

		// A second scene is built in the same test; Scene clears the scene-main field first.
		Scene<CStreetLive>().LiveButton();
		Assert.True( StandInHost.RunUntil( () => m_Loaded.Contains( "MusicSelect" ), 600 ) );
	}

	[Fact]
	public void RankingShowsItsPageAndTheSceneThePageAsksFor()
	{
		CRankingMain ranking = Scene<CRankingMain>();
		CWebView web = Get<CWebView>( ranking, "m_WebView" );
		// The scene's file points the web view's scene-change event at the ranking screen.
		EventDelegate toScene = new EventDelegate();
		// Wires the web view to call WebViewSceneChange on the ranking screen, looked up by its
		// method name.
		toScene.Set( ranking, "WebViewSceneChange" );
		web.m_SceneChangeEvent.Add( toScene );

		Assert.True( StandInHost.RunUntil( web.GetVisible, 300 ) );
		Assert.EndsWith( "php/ranking/?template=index&usr_player_id=100000001", Page( web ) );
		// Simulates the page calling the game; that call leads to the Activity scene and hides the
		// web view.
		web.GetComponent<WebViewObject>().CallFromJS( "to(19)" );

		Assert.True( StandInHost.RunUntil( () => m_Loaded.Contains( "Activity" ), 600 ) );
		Assert.False( web.GetVisible() );
	}

	[Fact]
	public void PhotoModePagesBackgroundsEntersAndGoesBack()
	{
		CPhotoMode photo = Scene<CPhotoMode>();
		UILabel name = Get<UILabel>( photo, "m_BackGroundName" );
		Assert.True( StandInHost.RunUntil( () => name.text == "Sample", 3000 ) );

		photo.OnClickNextBackGround();
		// Starting from "Sample", next gives "Sample 2"; two steps back from there pass the first
		// background and land on "Sample 3".
		Assert.Equal( "Sample 2", name.text );
		photo.OnClickPrevBackGround();
		photo.OnClickPrevBackGround();
		Assert.Equal( "Sample 3", name.text );
		photo.OnClickEntry();
		// Waits for the entry request (entryRankingWithSave) to finish.
		Assert.True( StandInHost.RunUntil( photo.IsEntryEnd, 3000 ) );
		Assert.Contains( "CoordinateService.entryRankingWithSave", m_Server.Calls );
		photo.OnClickBack();

		Assert.True( StandInHost.RunUntil( () => m_Loaded.Contains( "CostumeNew" ), 600 ) );
		// IsType needs the exact type CCostumeNewCreateParam, not a subclass.
		Assert.IsType<CCostumeNew.CCostumeNewCreateParam>( Next.Param );
	}

	// ---- helpers ----

	/// <summary>A scene's main class as the player builds it, with the common UI that its scripts use.</summary>
	private static T Scene<T>( params Type[] a_Own ) where T : Component
	{
		// Clears the non-public static s_SceneMain of Program in the player assembly, so the new
		// scene becomes the main one.
		Type.GetType( "Program, player" ).GetField( "s_SceneMain", BindingFlags.Static | BindingFlags.NonPublic ).SetValue( null, null );
		foreach( Type common in new Type[] { typeof( CCommonStatus ), typeof( CCommonMenu ), typeof( CBackButtonView ) } )
		{
			// The common status bar, menu and back button are built only when no object of that
			// type is found.
			if( UnityEngine.Object.FindObjectOfType( common ) == null ) Built( common );
		}
		T scene = (T)Built( typeof( T ), a_Own );
		// A hundred frames let the scene's startup and first requests run before the test acts on
		// it.
		StandInHost.RunFrames( 100 );
		return scene;
	}

	/// <summary>An object with a component as the player builds one (its FillPlaceholders: blank content, the components
	/// that its code takes).</summary>
	private static Component Built( Type a_Type, params Type[] a_Own )
	{
		GameObject go = new GameObject( a_Type.Name );
		// The object stays inactive while its components are added and filled, so they only wake
		// on SetActive(true) with their content already in place.
		go.SetActive( false );
		foreach( Type own in a_Own ) go.AddComponent( own );
		Component c = Fill( go, go.AddComponent( a_Type ) );
		go.SetActive( true );
		return c;
	}

	private static Component Fill( GameObject a_Owner, Component a_Component )
	{
		// Calls Program.FillPlaceholders by reflection with the owner, the component and 0.
		Type.GetType( "Program, player" ).GetMethod( "FillPlaceholders", BindingFlags.Static | BindingFlags.NonPublic ).Invoke( null, new object[] { a_Owner, a_Component, 0 } );
		return a_Component;
	}

	/// <summary>The resource manager with the game's file lists.</summary>
	private static void ResourceManager()
	{
		GameObject go = new GameObject( "ResourceManager" );
		go.SetActive( false );
		// The list path is set while the object is inactive, before the manager wakes.
		go.AddComponent<CResourceManager>().m_InitListPath = "Data/FileList/initlist";
		go.SetActive( true );
	}

	private static T Get<T>( object a_Owner, string a_sField )
	{
		// Finds public or non-public instance fields on the runtime type; a missing field throws
		// NullReferenceException, and a wrong T throws InvalidCastException.
		return (T)a_Owner.GetType().GetField( a_sField, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public ).GetValue( a_Owner );
	}

	/// <summary>The page the web view's plug-in holds.</summary>
	private static string Page( CWebView a_Web )
	{
		// Reads the url held by the WebViewObject on the web view's own object.
		return a_Web.GetComponent<WebViewObject>().url;
	}
}
