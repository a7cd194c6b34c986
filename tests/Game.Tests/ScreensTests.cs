/*
 * Drives the game's screen and network classes through xUnit facts against a local GameServer
 * started for each test, then checks the server's recorded calls and the parameter singletons that
 * the responses update. The constructor resets host and billing state, points persistent data at a
 * fresh temp folder, routes hosts to the server's port, and builds the input mask and a hidden
 * loader prefab that the screens look up; Dispose undoes this and deletes the folder. Most tests
 * issue a Request and then pump frames with StandInHost.RunUntil until isRequest turns false,
 * before asserting. Blank fills a screen's empty serialized fields so it can run without a scene
 * file, and KeyboardOf exposes the keyboard a CMobileKeyboard opened so a test can type into it.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The screens' jobs through their own classes, against the game server stand-in on 127.0.0.1.
/// </summary>
public class ScreensTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance for each fact, so each test starts its own server with its own
	/// Calls list.
	/// </summary>
	private readonly GameServer.Server m_Server;
	/// <summary>
	/// A GUID folder name keeps each test's save files apart from those of other tests and earlier
	/// runs.
	/// </summary>
	private readonly string m_sSaveDir;
	/// <summary>
	/// Read by the field initializer, before the constructor replaces it, so Dispose can restore
	/// the host's earlier path.
	/// </summary>
	private readonly string m_sSavedPersistentPath = StandInHost.PersistentDataPath;

	public ScreensTests()
	{
		// Host and billing state are reset first so that nothing an earlier test left behind
		// carries into this one.
		StandInHost.Reset();
		GoogleIAB.StandInReset();
		m_sSaveDir = Path.Combine( Path.GetTempPath(), "ScreensTests", Guid.NewGuid().ToString( "N" ) );
		Directory.CreateDirectory( m_sSaveDir );
		// Set before any screen runs, so anything written under the persistent data path lands in
		// this test's folder.
		StandInHost.PersistentDataPath = m_sSaveDir;
		m_Server = GameServer.Server.Start();
		// The "*" entry routes requests to this test's server on the port the server reported when
		// it started.
		StandInHost.HostMap["*"] = "127.0.0.1:" + m_Server.Port;
		// The input mask the screens raise while they work (a scene-file object).
		GameObject mask = new GameObject( "ControlMask" );
		GameObject maskObj = new GameObject( "MaskObj" );
		// The mask's child holds the BoxCollider2D, as the scene-file object does.
		maskObj.transform.parent = mask.transform;
		maskObj.AddComponent<BoxCollider2D>();
		// The object is assigned straight to the singleton, so screens that raise the mask find it
		// without loading a scene.
		CMonoSingleton<CControlMask>.Instance.m_MaskObject = mask;
		// The prefab CHTLoadResourceManager.GetInstance loads (the save data's file access), kept out of the scene.
		GameObject store = new GameObject( "(prefabs)" );
		// The holder is deactivated before the loader component is added, so that component does
		// not run as a live scene object and only serves as the prefab template.
		store.SetActive( false );
		GameObject loader = new GameObject( "HTLoadResourceManager" );
		loader.transform.SetParent( store.transform, false );
		loader.AddComponent<CHTLoadResourceManager>();
		// The object is registered under the resource path that CHTLoadResourceManager.GetInstance
		// loads.
		StandInHost.Prefabs["HTAssets/HTLoadResourceManager"] = loader;
	}

	public void Dispose()
	{
		// The host map is cleared before the reset so no later test can reach this server, which
		// stops two lines below.
		StandInHost.HostMap.Clear();
		StandInHost.Reset();
		GoogleIAB.StandInReset();
		StandInHost.PersistentDataPath = m_sSavedPersistentPath;
		m_Server.Stop();
		// Only IOException is swallowed, so a folder that cannot be deleted does not fail a test
		// that passed.
		try { Directory.Delete( m_sSaveDir, true ); } catch( IOException ) { }
	}

	[Fact]
	public void PresentAcceptedThroughItsRequestLeavesTheListWithoutIt()
	{
		// An empty player status gives the receive path player state to update.
		CMonoSingleton<CParamManager>.Instance.m_PlayerParam.SetPlayerParam( new CAsGetNowPlayerStatusAll() );
		CPresentParam presents = CMonoSingleton<CParamManager>.Instance.m_PresentParam;
		presents.AddPresentData( Present( "1" ) );
		presents.AddPresentData( Present( "2" ) );
		// A one-row wear table (id "1", part 2) for the receive path to look up.
		CMonoSingleton<CTableManager>.Instance.m_MstWear = WearTable( "1", 2 );
		CPresentNetwork network = new GameObject( "Present" ).AddComponent<CPresentNetwork>();

		// Only present "2" is taken out of the two.
		network.SetCheckPresentBoxArg( new string[] { "2" } );
		network.Request( (int)CPresentNetwork.eREQUEST_TYPE.eREQUEST_RECEIVE );

		// RunUntil returns false if the condition has not held within its limit, so a hung request
		// fails here instead of at the asserts.
		Assert.True( StandInHost.RunUntil( () => !network.isRequest(), 5000 ) );
		Assert.Contains( "PresentboxService.checkPresentBox", m_Server.Calls );
		// Having no status codes means the server answered without an error.
		Assert.Empty( network.GetStatusCodes() );
		// One present is left and it is "1", so only the taken present was removed.
		Assert.Equal( 1, presents.GetPresentMax() );
		Assert.Equal( "1", presents.GetPresentData( 0 ).usr_present_id );
	}

	[Fact]
	public void StonePurchaseAnswersUnpaidAndEndsNotBought()
	{
		CPortableCrystalShop shop = CPortableCrystalShop.Open( null );

		// The shop is ready once the stone sale list has loaded; the server lists one item.
		Assert.True( StandInHost.RunUntil( shop.IsReady, 5000 ) );
		Assert.Equal( 1, CMonoSingleton<CParamManager>.Instance.m_ShopParam.GetStoneSaleListDataMax() );
		shop.Buy( 0 );
		// Buy clears the ready state at once, before any frame runs.
		Assert.False( shop.IsReady() );

		Assert.True( StandInHost.RunUntil( shop.IsReady, 5000 ) );
		// Billing answers the purchase as unpaid, so it ends as a cancel and not as a purchase.
		Assert.False( shop.IsBought() );
		Assert.Equal( CShopBilling.eERROR.eCANCEL, shop.GetError() );
		Assert.Contains( "ShopService.checkBuyStone", m_Server.Calls );
		// Only the check reached the server; the Android buy report is never sent for an unpaid
		// purchase.
		Assert.DoesNotContain( "ShopService.buyStoneAndroid", m_Server.Calls );
	}

	[Fact]
	public void ProfileNameEditSendsTheEnteredName()
	{
		CAsGetNowPlayerStatusAll status = new CAsGetNowPlayerStatusAll();
		status.name = "Before";
		CMonoSingleton<CParamManager>.Instance.m_PlayerParam.SetPlayerParam( status );
		GameObject obj = new GameObject( "Profile" );
		// The keyboard shares the object with CProfile, which is where the profile finds the
		// keyboard it opens.
		CMobileKeyboard keyboard = obj.AddComponent<CMobileKeyboard>();
		CProfile profile = obj.AddComponent<CProfile>();
		profile.m_Network = obj.AddComponent<CProfileNetwork>();
		profile.m_UserName = obj.AddComponent<UILabel>();
		// One frame lets the new components run Start before the click.
		StandInHost.Step();

		profile.UserNameButtonClick();
		// The keyboard is opened within 10 frames of the click.
		Assert.True( StandInHost.RunUntil( () => KeyboardOf( keyboard ) != null && TouchScreenKeyboard.visible, 10 ) );
		// Two more frames let the keyboard's per-frame check see it open before the text changes.
		StandInHost.RunFrames( 2 );
		KeyboardOf( keyboard ).text = "After";
		KeyboardOf( keyboard ).done = true;

		// The label changes only after the server's reply, so this wait covers the whole round
		// trip.
		Assert.True( StandInHost.RunUntil( () => profile.m_UserName.text == "After", 5000 ) );
		Assert.Contains( "AccountService.changeUserName", m_Server.Calls );
		// The reply also updates the stored player status, not only the label.
		Assert.Equal( "After", CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam().name );
	}

	[Fact]
	public void KeyboardClosedWithoutItsDoneKeepsTheTextItOpenedWith()
	{
		CMobileKeyboard keyboard = new GameObject( "Keyboard" ).AddComponent<CMobileKeyboard>();
		// The keyboard opens with "Before" as its text.
		keyboard.Create( 10, "Before" );
		Assert.True( StandInHost.RunUntil( () => TouchScreenKeyboard.visible, 10 ) );
		StandInHost.RunFrames( 2 );

		// The phone hides the keyboard (neither done nor cancelled) and hands back its text cleared.
		KeyboardOf( keyboard ).text = string.Empty;
		KeyboardOf( keyboard ).active = false;

		// isEnd turns true once the keyboard is seen inactive.
		Assert.True( StandInHost.RunUntil( keyboard.isEnd, 10 ) );
		// The cleared text is ignored, and the input string keeps the opening text.
		Assert.Equal( "Before", keyboard.m_InputStr );
	}

	[Fact]
	public void EmptyPlayerNameTakesTheNameCheckAndIsNotHandedOn()
	{
		GameObject obj = new GameObject( "NameInput" );
		CPlayerNameInput input = obj.AddComponent<CPlayerNameInput>();
		// Fill gives the screen blank objects for its popup, keyboard and labels.
		Blank.Fill( input );
		input.Disp();
		input.OnNameInputClick();
		Assert.True( StandInHost.RunUntil( () => KeyboardOf( input.m_Keyboard ) != null && TouchScreenKeyboard.visible, 10 ) );
		StandInHost.RunFrames( 2 );
		KeyboardOf( input.m_Keyboard ).text = string.Empty;
		// An empty name is confirmed with done.
		KeyboardOf( input.m_Keyboard ).done = true;
		Assert.True( StandInHost.RunUntil( input.m_Keyboard.isEnd, 10 ) );

		// The window's confirm button runs the name check on the empty name.
		input.OnInputWinButtonClick();

		// The ?? guards against the label text being null before the popup sets it.
		Assert.True( StandInHost.RunUntil( () => ( input.m_Popup.m_DispText.text ?? "" ).Contains( "名前が入力されていません" ), 100 ) );
		// m_bEnd stays false, so the screen does not finish with an empty name.
		Assert.False( input.m_bEnd );
		Assert.Equal( string.Empty, input.GetEditName() );
	}

	[Fact]
	public void SettingChangedIsSavedAndReadBack()
	{
		CTableManager tables = CMonoSingleton<CTableManager>.Instance;
		tables.m_SettingJudgeSe = new CSettingJudgeSe();
		// Two rows each, so the indexes 0 and 1 used below are valid in both tables.
		tables.m_SettingJudgeSe.setting_judge_se = new CSettingJudgeSe.CSettingJudgeSeData[] { JudgeSe( "Off" ), JudgeSe( "Normal" ) };
		tables.m_SettingEffectAmount = new CSettingEffectAmount();
		tables.m_SettingEffectAmount.setting_effect_amount = new CSettingEffectAmount.CSettingEffectAmountData[] { Effect( "Low" ), Effect( "High" ) };
		GameObject obj = new GameObject( "Setting" );
		CSetting setting = obj.AddComponent<CSetting>();
		Blank.Fill( setting );
		// The same user data instance that Save writes into.
		CUserParameter user = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>( CSaveDataManager.eDATA_TYPE.eUSER_DATA );

		setting.m_Volume.m_MusicVol = 3;
		setting.m_LivePart.m_JudgeSeType = 1;
		setting.m_Notice.m_bEventNotice = false;
		// SendMessage calls Save by name, so a non-public method is reached too.
		obj.SendMessage( "Save" );
		// The in-memory user data and the screen are both changed after the save, so the 3, 1 and
		// false read back can only come from what Save stored.
		user.musicVolume = 10;
		setting.m_Volume.m_MusicVol = 10;
		setting.m_LivePart.m_JudgeSeType = 0;
		setting.m_Notice.m_bEventNotice = true;
		obj.SendMessage( "Load" );

		Assert.Equal( 3, setting.m_Volume.m_MusicVol );
		Assert.Equal( 1, setting.m_LivePart.m_JudgeSeType );
		Assert.False( setting.m_Notice.m_bEventNotice );
		// Load also pushes the music volume into the option parameters.
		Assert.Equal( 3, CMonoSingleton<CParamManager>.Instance.m_OptionParam.VolumeBGM );
	}

	[Fact]
	public void FriendSearchCopiesThePlayerIdToTheClipboard()
	{
		CMonoSingleton<CParamManager>.Instance.m_LoginParam.PlayerID = "123456789";
		CFriendSearch search = new GameObject( "FriendSearch" ).AddComponent<CFriendSearch>();

		search.onCopyID();

		// onCopyID writes the login's player id unchanged.
		Assert.Equal( "123456789", ClipboardObject.Text );
	}

	[Fact]
	public void PresentBoxListsThePresentsAllTakesThemAndTheCostumeGoesToTheIdol()
	{
		CMonoSingleton<CParamManager>.Instance.m_PlayerParam.SetPlayerParam( new CAsGetNowPlayerStatusAll() );
		CMonoSingleton<CTableManager>.Instance.m_MstWear = WearTable( "1", 2 );
		CPresentParam presents = CMonoSingleton<CParamManager>.Instance.m_PresentParam;
		CPresentNetwork network = new GameObject( "Present" ).AddComponent<CPresentNetwork>();

		// GET_DATA replaces the local box with the server's list.
		network.Request( (int)CPresentNetwork.eREQUEST_TYPE.eREQUEST_GET_DATA );
		Assert.True( StandInHost.RunUntil( () => !network.isRequest(), 5000 ) );
		Assert.Equal( 3, presents.GetPresentMax() );
		// The second of the three presents carries an amount of 1000.
		Assert.Equal( 1000, presents.GetPresentData( 1 ).num );
		// "All": every present in one request; the costume stays in the box.
		network.SetCheckPresentBoxArg( new string[] { "1", "2", "3" } );
		// RECEIVE_EXT takes every listed id in one request.
		network.Request( (int)CPresentNetwork.eREQUEST_TYPE.eREQUEST_RECEIVE_EXT );
		Assert.True( StandInHost.RunUntil( () => !network.isRequest(), 5000 ) );
		Assert.Equal( 1, presents.GetPresentMax() );
		// No wear is saved while the costume stays in the box.
		Assert.Empty( CMonoSingleton<CParamManager>.Instance.m_LocalParam.GetSaveAddWear() );
		// The costume given to the idol comes back as a wear for the idol's action.
		network.SetCheckPresentBoxArg( new string[] { "1" } );
		network.Request( (int)CPresentNetwork.eREQUEST_TYPE.eREQUEST_RECEIVE_EXT );
		Assert.True( StandInHost.RunUntil( () => !network.isRequest(), 5000 ) );
		// The box is now empty, and the one costume taken is saved as one wear.
		Assert.Equal( 0, presents.GetPresentMax() );
		Assert.Single( CMonoSingleton<CParamManager>.Instance.m_LocalParam.GetSaveAddWear() );
	}

	[Fact]
	public void FriendFoundByIdAndAnUnknownIdTakesTheNotFoundPath()
	{
		CFriendNetwork network = new GameObject( "Friend" ).AddComponent<CFriendNetwork>();
		CFriendParam friends = CMonoSingleton<CParamManager>.Instance.m_FriendParam;

		network.SetFriendID( "6" );
		// A known id fills the search result with that player ("6" is Yui).
		network.Request( (int)CFriendNetwork.eREQUEST_TYPE.eREQUEST_SEARCH );
		Assert.True( StandInHost.RunUntil( () => !network.isRequest(), 5000 ) );
		Assert.Equal( "Yui", friends.GetSearchFriendData().name );
		network.SetFriendID( "999" );
		network.Request( (int)CFriendNetwork.eREQUEST_TYPE.eREQUEST_SEARCH );
		Assert.True( StandInHost.RunUntil( () => !network.isRequest(), 5000 ) );

		// An unknown id clears the earlier result instead of keeping Yui.
		Assert.Null( friends.GetSearchFriendData() );
		// The first status code is the server's not-found code, with a message beside it.
		Assert.Equal( 30500, network.GetStatusCodes()[0] );
		Assert.False( string.IsNullOrEmpty( network.GetErrorMessage()[0] ) );
	}

	[Fact]
	public void FriendRequestsSendTheChosenPlayerAndTheStatusIsReloaded()
	{
		CFriendNetwork network = new GameObject( "Friend" ).AddComponent<CFriendNetwork>();
		CFriendParam friends = CMonoSingleton<CParamManager>.Instance.m_FriendParam;
		network.Request( (int)CFriendNetwork.eREQUEST_TYPE.eREQUEST_STATUS );
		Assert.True( StandInHost.RunUntil( () => !network.isRequest(), 5000 ) );
		// STATUS then START load the friend data; the list holds 5 friends.
		network.Request( (int)CFriendNetwork.eREQUEST_TYPE.eREQUEST_START );
		Assert.True( StandInHost.RunUntil( () => !network.isRequest(), 5000 ) );
		Assert.Equal( 5, friends.GetMyFriendMax() );

		// Sent to 6, 3 accepted, 4 rejected, the request to 5 cancelled, 2 cut; each followed by the status, as the screen reloads.
		string[] ids = { "6", "3", "4", "5", "2" };
		CFriendNetwork.eREQUEST_TYPE[] kinds = { CFriendNetwork.eREQUEST_TYPE.eREQUEST_SEND, CFriendNetwork.eREQUEST_TYPE.eREQUEST_ACCEPT,
			CFriendNetwork.eREQUEST_TYPE.eREQUEST_REJECT, CFriendNetwork.eREQUEST_TYPE.eREQUEST_CANCEL, CFriendNetwork.eREQUEST_TYPE.eREQUEST_CUT };
		for( int i = 0; i < ids.Length; i++ )
		{
			network.SetFriendID( ids[i] );
			network.Request( (int)kinds[i] );
			// Each action is waited on before the next, so the server sees them in list order.
			Assert.True( StandInHost.RunUntil( () => !network.isRequest(), 5000 ) );
			Assert.Empty( network.GetStatusCodes() );
			// The status reload after each action matches what the screen does.
			network.Request( (int)CFriendNetwork.eREQUEST_TYPE.eREQUEST_STATUS );
			Assert.True( StandInHost.RunUntil( () => !network.isRequest(), 5000 ) );
		}

		// Calls whose names start with FriendService.get are left out, removing the reloads, and
		// the remainder must match the five actions in order.
		Assert.Equal( new string[] { "FriendService.sendFriendRequest", "FriendService.acceptFriendRequest", "FriendService.rejectFriendRequest",
			"FriendService.cancelFriendRequest", "FriendService.cutFriendship" }, m_Server.Calls.FindAll( s => s.StartsWith( "FriendService." ) && !s.StartsWith( "FriendService.get" ) ) );
		// After the whole sequence: "6" is requested, "3" is a friend, and "2" is none after the
		// cut.
		Assert.Equal( (int)CFriendParam.eFRIEND_STATUS.eREQUEST, friends.GetFriendStatusData( "6" ).status );
		Assert.Equal( (int)CFriendParam.eFRIEND_STATUS.eFRIEND, friends.GetFriendStatusData( "3" ).status );
		Assert.Equal( (int)CFriendParam.eFRIEND_STATUS.eNONE, friends.GetFriendStatusData( "2" ).status );
	}

	[Fact]
	public void ProfileCommentAndStreetNameAreSentAndShown()
	{
		CAsGetNowPlayerStatusAll status = new CAsGetNowPlayerStatusAll();
		// One first nickname and two last nicknames, so index 1 of the second list is "Idol" with
		// id "4".
		status.nickname_first_list = new CAsNickname[] { Nickname( "1", "Bright" ) };
		status.nickname_last_list = new CAsNickname[] { Nickname( "2", "Star" ), Nickname( "4", "Idol" ) };
		CMonoSingleton<CParamManager>.Instance.m_PlayerParam.SetPlayerParam( status );
		GameObject obj = new GameObject( "Profile" );
		CMobileKeyboard keyboard = obj.AddComponent<CMobileKeyboard>();
		CProfile profile = obj.AddComponent<CProfile>();
		Blank.Fill( profile );
		// The status bar that each edit refreshes, with its level table (the player at its top level).
		CMonoSingleton<CTableManager>.Instance.m_MstPlayerExperience = new CMstPlayerExperience();
		// A single default experience row.
		CMonoSingleton<CTableManager>.Instance.m_MstPlayerExperience.mst_player_experience = new CMstPlayerExperience.CMstPlayerExperienceData[] { new CMstPlayerExperience.CMstPlayerExperienceData() };
		Blank.Fill( new GameObject( "PlayerStatus" ).AddComponent<CPlayerStatus>() );
		profile.m_Network = obj.AddComponent<CProfileNetwork>();
		profile.m_NickNameFirst = NicknameList();
		profile.m_NickNameSecond = NicknameList();
		// The second list shows its two items once built from the player's last nicknames.
		Assert.True( StandInHost.RunUntil( () => profile.m_NickNameSecond.m_ListItem.Count == 2, 100 ) );
		// Extra frames let both lists finish setting up before the taps.
		StandInHost.RunFrames( 5 );

		profile.UserCommentButtonClick();
		Assert.True( StandInHost.RunUntil( () => KeyboardOf( keyboard ) != null && TouchScreenKeyboard.visible, 10 ) );
		StandInHost.RunFrames( 2 );
		KeyboardOf( keyboard ).text = "Hi";
		KeyboardOf( keyboard ).done = true;
		// The comment label changes after the server's reply.
		Assert.True( StandInHost.RunUntil( () => profile.m_UserComment.text == "Hi", 5000 ) );
		// Index 1 picks "Idol".
		profile.StreatNameSecondClick( profile.m_NickNameSecond.m_ListItem[1] );
		profile.DesicionButtonClick();
		Assert.True( StandInHost.RunUntil( () => profile.m_NickNameSecond.m_DecideName.text == "Idol", 5000 ) );

		Assert.Contains( "PlayerService.setComment", m_Server.Calls );
		// The decision keeps the first nickname at its only choice "1" and sets the last to "4".
		Assert.Equal( "1", CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam().usr_nickname_id_first );
		Assert.Equal( "4", CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam().usr_nickname_id_last );
		Assert.Contains( "PlayerService.setNickname", m_Server.Calls );
	}

	[Fact]
	public void ChallengeCountsRewardsNotTakenByKindAndOneTakenIsCountedNoMore()
	{
		GameObject obj = new GameObject( "Challenge" );
		// The object is inactive before CChallenge is added, so its Awake and Start do not run;
		// the test calls its steps itself.
		obj.SetActive( false );
		CChallenge challenge = obj.AddComponent<CChallenge>();
		challenge.m_Network = new GameObject( "Network" ).AddComponent<CChallengeNetwork>();
		challenge.m_Main = new GameObject( "Main" ).AddComponent<CWindowBaseExtension>();
		UILabel[] counts = new UILabel[4];
		string[] kinds = { "Normal", "Daily", "Weekly", "Special" };
		// Each count label sits at Main/<kind>/No_Receive/No_Receive_Num.
		for( int i = 0; i < kinds.Length; i++ ) counts[i] = Part( Part( Part( challenge.m_Main.gameObject, kinds[i] ), "No_Receive" ), "No_Receive_Num" ).AddComponent<UILabel>();
		// UpdateNotification is private, so it is called through reflection.
		MethodInfo update = typeof( CChallenge ).GetMethod( "UpdateNotification", BindingFlags.Instance | BindingFlags.NonPublic );
		challenge.m_Network.Request( (int)CChallengeNetwork.eREQUEST_TYPE.eREQUEST_START );
		Assert.True( StandInHost.RunUntil( () => !challenge.m_Network.isRequest(), 5000 ) );
		update.Invoke( challenge, null );
		// The order of the counts follows kinds: Normal 2, Daily 1, Weekly 1, Special 1.
		Assert.Equal( new string[] { "2", "1", "1", "1" }, Array.ConvertAll( counts, l => l.text ) );

		challenge.m_Network.SetUsrChallengeID( "1" );
		challenge.m_Network.Request( (int)CChallengeNetwork.eREQUEST_TYPE.eREQUEST_RECEIVE );
		Assert.True( StandInHost.RunUntil( () => !challenge.m_Network.isRequest(), 5000 ) );
		// RECEIVE_AFTER runs after the reward, and the present box is fetched again.
		challenge.m_Network.Request( (int)CChallengeNetwork.eREQUEST_TYPE.eREQUEST_RECEIVE_AFTER );
		Assert.True( StandInHost.RunUntil( () => !challenge.m_Network.isRequest(), 5000 ) );
		update.Invoke( challenge, null );

		Assert.Contains( "ChallengeService.getChallengeReward", m_Server.Calls );
		Assert.Contains( "PresentboxService.getPresentBox", m_Server.Calls );
		// Taking challenge "1" lowers the Normal count from 2 to 1.
		Assert.Equal( "1", counts[0].text );

		// The Normal list's rows: the player's blank sort popup holds the three lists that the screen reads (filter: all).
		Type.GetType( "Program, player" ).GetMethod( "FillPlaceholders", BindingFlags.Static | BindingFlags.NonPublic ).Invoke( null, new object[] { obj, challenge, 0 } );
		// The three steps below read the selected category, so it is set first.
		typeof( CChallenge ).GetField( "m_iSelectCategory", BindingFlags.Instance | BindingFlags.NonPublic ).SetValue( challenge, (int)CChallengeNetwork.eCHALLENGE_TYPE.NORMAL );
		// The steps run in this order, each one using what the one before it built.
		foreach( string step in new string[] { "SetupSort", "UpdateList", "CreateListMenu" } ) typeof( CChallenge ).GetMethod( step, BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( challenge, null );
		// The expected order is the text order of the names, in which "Live 10" comes before "Live
		// 3".
		Assert.Equal( new string[] { "Live 1", "Live 10", "Live 3" }, Array.FindAll( Array.ConvertAll( challenge.m_ListGrid.GetComponentsInChildren<UILabel>( true ), l => l.text ), t => t.StartsWith( "Live" ) ) );
	}

	// ---- data the tests hand to the screens ----

	private static GameObject Part( GameObject a_Parent, string a_sName )
	{
		GameObject obj = new GameObject( a_sName );
		// With worldPositionStays false, the child keeps its local transform under the parent.
		obj.transform.SetParent( a_Parent.transform, false );
		return obj;
	}

	private static CAsNickname Nickname( string a_sId, string a_sName )
	{
		CAsNickname nickname = new CAsNickname();
		nickname.usr_nickname_id = a_sId;
		nickname.nickname = a_sName;
		return nickname;
	}

	/// <summary>A street-name list as the scene holds it: its labels, cursor, grid and the list item it copies (with its "Name" label).</summary>
	private static CProfile.CNickNameParam NicknameList()
	{
		// Each part is a blank object; the screen copies m_ListBase to make rows and fills in
		// their "Name" label.
		CProfile.CNickNameParam list = new CProfile.CNickNameParam();
		list.m_DecideName = new GameObject( "Decide" ).AddComponent<UILabel>();
		list.m_SelectName = new GameObject( "Select" ).AddComponent<UILabel>();
		list.m_Cusror = new GameObject( "Cursor" );
		list.m_ListGrid = new GameObject( "Grid" ).AddComponent<UIGrid>();
		list.m_ListBase = new GameObject( "Item" );
		Part( list.m_ListBase, "Name" ).AddComponent<UILabel>();
		return list;
	}

	private static CAsGetPresentBox Present( string a_sId )
	{
		CAsGetPresentBox present = new CAsGetPresentBox();
		present.usr_present_id = a_sId;
		// The name is "Present " plus the id, so id "2" gives "Present 2".
		present.name = "Present " + a_sId;
		return present;
	}

	private static CMstWear WearTable( string a_sId, int a_iPart )
	{
		CMstWear table = new CMstWear();
		CMstWear.CMstWearData wear = new CMstWear.CMstWearData();
		wear.id = a_sId;
		wear.mst_wear_part_id = a_iPart;
		// A one-row table, so only the given id and part can be looked up.
		table.mst_wear = new CMstWear.CMstWearData[] { wear };
		return table;
	}

	private static CSettingJudgeSe.CSettingJudgeSeData JudgeSe( string a_sName )
	{
		CSettingJudgeSe.CSettingJudgeSeData data = new CSettingJudgeSe.CSettingJudgeSeData();
		data.Name = a_sName;
		// Each judge SE row carries four sound ids.
		data.Se = new int[] { 1, 2, 3, 4 };
		return data;
	}

	private static CSettingEffectAmount.CSettingEffectAmountData Effect( string a_sName )
	{
		CSettingEffectAmount.CSettingEffectAmountData data = new CSettingEffectAmount.CSettingEffectAmountData();
		data.Name = a_sName;
		return data;
	}

	/// <summary>The phone keyboard a CMobileKeyboard opened (null before Create).</summary>
	private static TouchScreenKeyboard KeyboardOf( CMobileKeyboard a_Keyboard )
	{
		// Public is in the flags too, so the field is found whether it is public or not; the cast
		// passes null through before Create.
		FieldInfo field = typeof( CMobileKeyboard ).GetField( "m_Keyboard", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public );
		return (TouchScreenKeyboard)field.GetValue( a_Keyboard );
	}

	/// <summary>
	/// What a scene file would hold for a screen's fields: each empty serialized field of an engine or
	/// UI type gets a blank object of that type, with an Animator beside it (its own fields filled the same way,
	/// two levels deep).
	/// </summary>
	private static class Blank
	{
		/// <summary>
		/// Filling starts at depth 0.
		/// </summary>
		public static void Fill( Component a_Target ) { Fill( a_Target, 0 ); }

		private static void Fill( object a_Target, int a_iDepth )
		{
			// The walk goes up the base types and stops at types from MonoBehaviour's assembly and
			// at object, so only fields declared by game classes are filled; DeclaredOnly reads
			// each level's fields once.
			for( Type t = a_Target.GetType(); t != null && t.Assembly != typeof( MonoBehaviour ).Assembly && t != typeof( object ); t = t.BaseType )
			{
				foreach( FieldInfo f in t.GetFields( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
				{
					// Readonly fields and private fields without SerializeField are skipped, which
					// leaves only the fields a scene file could set.
					if( f.IsInitOnly || ( !f.IsPublic && !f.IsDefined( typeof( SerializeField ), true ) ) ) continue;
					object current = f.GetValue( a_Target );
					// Unity objects are cast before the null test so that the engine's null
					// comparison is used; other objects use a plain null test.
					if( current is UnityEngine.Object ? (UnityEngine.Object)current != null : current != null ) continue;
					object value = Make( f.FieldType, f.Name, a_iDepth );
					// Make gives null for types it cannot build, and those fields stay as they
					// are.
					if( value != null ) f.SetValue( a_Target, value );
				}
			}
		}

		private static object Make( Type a_Type, string a_sName, int a_iDepth )
		{
			// A GameObject field gets a new object named after the field.
			if( a_Type == typeof( GameObject ) ) return new GameObject( a_sName );
			if( typeof( Component ).IsAssignableFrom( a_Type ) && !a_Type.IsAbstract )
			{
				GameObject obj = new GameObject( a_sName );
				// Every GameObject already has a Transform and cannot be given another, so the
				// existing one is returned.
				if( a_Type == typeof( Transform ) ) return obj.transform;
				// Windows and popups play their animations on an Animator of their own object.
				if( a_Type != typeof( Animator ) ) obj.AddComponent<Animator>();
				Component c = obj.AddComponent( a_Type );
				// Recursion stops at depth 2: the target is 0, its parts 1, and their parts 2,
				// which are not filled, so cyclic field types end.
				if( a_iDepth < 2 ) Fill( c, a_iDepth + 1 );
				return c;
			}
			// Strings, value types, collections and abstract types are left unset.
			return null;
		}
	}
}
