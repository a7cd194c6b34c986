using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The gacha and costume part's jobs through its own classes, against the game server stand-in on
/// 127.0.0.1: a draw, a closet expansion, the costume list's sort and filter, and the totals of a
/// costume strengthening.
/// </summary>
public class GachaCostumeTests : IDisposable
{
	/// <summary>
	/// A new server is started for each test, and the tests compare its Calls with exact arrays of
	/// service method names, in the order the calls were made.
	/// </summary>
	private readonly GameServer.Server m_Server;
	private readonly string m_sSaveDir;

	public GachaCostumeTests()
	{
		StandInHost.Reset();
		// A Guid-named folder under the temp path, so concurrent or leftover runs never share save
		// files; Dispose deletes it.
		m_sSaveDir = Path.Combine( Path.GetTempPath(), "GachaCostumeTests", Guid.NewGuid().ToString( "N" ) );
		Directory.CreateDirectory( m_sSaveDir );
		StandInHost.PersistentDataPath = m_sSaveDir;
		m_Server = GameServer.Server.Start();
		// The "*" key sends a request for any host to this server's port; Dispose clears the map
		// so no later test reaches a stopped port.
		StandInHost.HostMap["*"] = "127.0.0.1:" + m_Server.Port;
	}

	public void Dispose()
	{
		StandInHost.HostMap.Clear();
		StandInHost.Reset();
		m_Server.Stop();
		try { Directory.Delete( m_sSaveDir, true ); } catch( IOException ) { }
	}

	// ---- the jobs ----

	[Fact]
	public void GachaDrawReplyLandsInTheDrawnList()
	{
		// The gacha id and payment type sit in the shared CGachaParam and are set before Request,
		// which only starts the call.
		CGachaParam gacha = CMonoSingleton<CParamManager>.Instance.m_GachaParam;
		gacha.m_SelectGachaId = 1;
		gacha.m_SelectUseType = CGachaWait.eUSE_TYPE.eST_STONE;
		CGachaNetwork network = new GameObject( "Gacha" ).AddComponent<CGachaNetwork>();

		network.Request( (int)CGachaNetwork.eREQUEST_TYPE.eREQUEST_GACHARU_FIRST );

		// RunUntil steps frames until the request has ended, or fails the assert when the limit is
		// reached first.
		Assert.True( StandInHost.RunUntil( () => !network.isRequest(), 5000 ) );
		// One call and no kept status codes means the draw finished in a single round trip without
		// error.
		Assert.Equal( new[] { "GachaService.gacharu" }, m_Server.Calls.ToArray() );
		Assert.Empty( network.GetStatusCodes() );
		Assert.Equal( "ワンピース", Assert.Single( gacha.m_EjectListArray ).name );
		// the drawn wear is what the production shows
		Assert.Equal( 1, Assert.Single( gacha.m_EjectWearListArray ).mst_wear_id );
		Assert.Equal( 1, gacha.m_GachaItem.stone_num );
	}

	[Fact]
	public void ElevenShotDrawSpendsTheStonesThatTheNextOneLacks()
	{
		CGachaParam gacha = CMonoSingleton<CParamManager>.Instance.m_GachaParam;
		CGachaNetwork network = new GameObject( "Gacha" ).AddComponent<CGachaNetwork>();
		// The scene-start request runs first, which is why getGachaList appears ahead of the draw
		// in Calls.
		network.Request( (int)CGachaNetwork.eREQUEST_TYPE.eREQUEST_SCENE_START );
		Assert.True( StandInHost.RunUntil( () => !network.isRequest(), 5000 ) );
		// the list's gacha 1 costs one stone a shot: eleven shots take ten of the fifteen
		Assert.True( CGachaWait.EnoughStone( 1, ConstValue.GACHA_SHOT_TYPE10 ) );
		gacha.m_SelectGachaId = 1;

		network.Request( (int)CGachaNetwork.eREQUEST_TYPE.eREQUEST_ELEVENGACHARU_FIRST );

		Assert.True( StandInHost.RunUntil( () => !network.isRequest(), 5000 ) );
		Assert.Equal( new[] { "GachaService.getGachaList", "GachaService.elevenShotGacha" }, m_Server.Calls.ToArray() );
		Assert.Equal( 11, gacha.m_EjectWearListArray.Length );
		// Fifteen stones less ten leaves 5: too few for another eleven-shot, enough for one single
		// shot.
		Assert.Equal( 5, CGachaWait.GetStoneNum() );
		Assert.False( CGachaWait.EnoughStone( 1, ConstValue.GACHA_SHOT_TYPE10 ) );
		Assert.True( CGachaWait.EnoughStone( 1, ConstValue.GACHA_SHOT_TYPE1 ) );
	}

	[Fact]
	public void BannerSliderOfAGachaListWithNoBannerEndsItsBuild()
	{
		// CGachaWait builds the slider even when no gacha has a banner, then waits for the build to end.
		GameObject obj = new GameObject( "GachaInfoSlider" );
		CGachaInfoSlider slider = obj.AddComponent<CGachaInfoSlider>();
		// The player's FillPlaceholders, found by reflection on "Program, player", gives the
		// slider the blank children its code takes.
		Type.GetType( "Program, player" ).GetMethod( "FillPlaceholders", BindingFlags.Static | BindingFlags.NonPublic ).Invoke( null, new object[] { obj, slider, 0 } );

		slider.Create();
		StandInHost.RunFrames( 3 );

		// Create must reach its end within three frames even with no banner to show.
		Assert.True( slider.IsCreateEnd() );
	}

	[Fact]
	public void ClosetExpansionUpdatesTheClosetSizeAndTheStones()
	{
		CParamManager param = CMonoSingleton<CParamManager>.Instance;
		// DummyInit gives the player parameter an object for GetPlayerParam to return after the
		// reply.
		param.m_PlayerParam.DummyInit();
		// Idol "7" starts with a closet of 30, so the 0 asserted below shows the reply was
		// applied.
		param.m_IdolParam.AddIdolParam( Idol( "7", 7, 30 ) );
		CItemListNetwork network = new GameObject( "ItemList" ).AddComponent<CItemListNetwork>();

		// The argument is set before Request; "7" is the user character id of the idol added
		// above.
		network.SetExpandClosetArg( "7", 1 );
		network.Request( (int)CItemListNetwork.eREQUEST_TYPE.eREQUEST_EXPAND_CLOSET );

		Assert.True( StandInHost.RunUntil( () => !network.isRequest(), 5000 ) );
		Assert.Equal( new[] { "CharacterService.expandCloset" }, m_Server.Calls.ToArray() );
		// The stand-in answers max_closet 0 and one paid and one free stone.
		Assert.Equal( 0, param.m_IdolParam.GetIdolParam( "7" ).max_closet );
		Assert.Equal( 1, param.m_PlayerParam.GetPlayerParam().stone_num );
		Assert.Equal( 1, param.m_PlayerParam.GetPlayerParam().free_stone_num );
	}

	[Fact]
	public void CostumeListShowsTheChosenShelfAndPartInTheChosenOrder()
	{
		SetupCostumes();
		// shelf: idol "1"'s shelf (0 is the my box), part: tops, status: rarity, order: descending
		CCostumeThumbList list = CostumeList( 1, 2, 3, 1 );

		list.Setup();

		// Of idol "1"'s tops, rarity descending: 13 (rarity 3), 11 (rarity 2), 12 (rarity 1); set
		// 14, idol "2"'s top 15 and the owner-less wears are left out.
		Assert.Equal( new[] { "13", "11", "12" }, Shown( list ) );
		// The shelf's user is the id of the idol whose shelf is shown.
		Assert.Equal( "1", list.GetShelfUser() );
	}

	[Fact]
	public void StrengtheningTotalsTheCoinsLevelGradeSkillAndCharm()
	{
		SetupStrengtheningTables();
		// Base wear of master 10 from SetupStrengtheningTables, rarity 2, level 1, charm 100.
		CCostumeIcon baseIcon = Icon( Wear( "100", 10, 3, 2, null ) );
		// A second wear of the same master 10, with 20 experience of its own; as a material it
		// also counts as the same wear for the grade up.
		CCostumeIcon sameWear = Icon( Wear( "101", 10, 3, 2, null ) );
		sameWear.m_Wear.experience = 20;
		// A material icon carries m_Material (master 20, rarity 1) and no m_Wear.
		CCostumeIcon material = new GameObject( "Material" ).AddComponent<CCostumeIcon>();
		material.m_Material = new CAsMaterialWithWearColor();
		material.m_Material.mst_wear_id = 20;

		// Coins trace as 205 for the same wear plus 167 for the material, 372; charm traces as 100
		// + 10 + 5 (5% of the charm 100) + 20 = 135.
		CCostumeParam.CStrengtheningCalcParam result = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.CalcStrengtheningParam( baseIcon, new List<CCostumeIcon> { sameWear, material } );

		// coins: (100 + 50 * 2 + 5) for the same wear, (100 + 60 * 1 + 7) for the material
		Assert.Equal( 372, result.m_iCoin );
		// experience 0 + (40 + 20 * 0.5) + 60 = 110: level 3 (70), 40 of the 50 to level 4
		Assert.Equal( 3, result.m_iNextLv );
		// Both from the experience table: 110 − 70 = 40 gained past level 3, and 120 − 70 = 50
		// needed for level 4.
		Assert.Equal( 40, result.m_iNextExp );
		Assert.Equal( 50, result.m_iNextMaxExp );
		// the same wear raises the grade by one and the level cap by WEAR_GRADEUP_LEVEL_UP_NUM
		Assert.Equal( 1, result.m_iNextGrade );
		// The previous cap is master 10's max_level_initial 5; the next is 5 +
		// WEAR_GRADEUP_LEVEL_UP_NUM 5 = 10.
		Assert.Equal( 5, result.m_iPrevMaxLv );
		Assert.Equal( 10, result.m_iNextMaxLv );
		// skill points 10 + 30 + 30 + 20 + 10 = 100: one level (40), 60 of the next 80
		Assert.Equal( 2, result.m_iSkillLv );
		Assert.Equal( 175, result.m_iSkillRate );
		// charm 100 + 10 (level 2) + 5% (level 3) + 20 (grade 1)
		Assert.Equal( 135, result.m_iNextCharm );
	}

	[Fact]
	public void StrengtheningPastTheSkillTablesLastLevelCountsTheLevelsGained()
	{
		SetupStrengtheningTables();
		// the table's last level is 2
		CMonoSingleton<CTableManager>.Instance.m_MstSkillLevelupPoint = Table<CMstSkillLevelupPoint>( "{\"mst_skill_levelup_point\":[" +
			"{\"mst_wear_rarity_id\":2,\"level\":2,\"point\":40}]}" );
		CCostumeIcon baseIcon = Icon( Wear( "100", 10, 3, 2, null ) );

		CCostumeParam.CStrengtheningCalcParam result = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.CalcStrengtheningParam( baseIcon, new List<CCostumeIcon> { Icon( Wear( "101", 10, 3, 2, null ) ) } );

		// skill points 10 + 30 + 30 = 70: level 2 (40), and no next level for the 30 left over
		Assert.Equal( 2, result.m_iSkillLv );
		Assert.Equal( 100, result.m_iSkillRate );
	}

	[Fact]
	public void StrengtheningTakesTheStrengthenedWearAndUsesUpTheMaterial()
	{
		CParamManager param = CMonoSingleton<CParamManager>.Instance;
		param.m_PlayerParam.DummyInit();
		CCostumeStrengtheningNetwork network = new GameObject( "Strengthening" ).AddComponent<CCostumeStrengtheningNetwork>();

		// Wear "1" is strengthened with wear "5" as the material; the reply sets the level, the
		// closet entry, the material list and the coins checked below.
		network.SetSynthWearArg( "1", new[] { "5" } );
		network.Request( (int)CCostumeStrengtheningNetwork.eREQUEST_TYPE.eREQUEST_SYNTH );

		Assert.True( StandInHost.RunUntil( () => !network.isRequest(), 5000 ) );
		Assert.Equal( new[] { "WearService.synthWear" }, m_Server.Calls.ToArray() );
		// the result screen reads the level before and after, the closet the strengthened wear
		CAsSynthState result = param.m_CostumeParam.GetSynthWearResult().after_synth_state;
		Assert.Equal( 1, result.before_wear_status.level );
		Assert.Equal( 2, result.after_wear_status.level );
		Assert.Equal( 2, param.m_CostumeParam.GetCostumeParameter( "1" ).wear_status.level );
		// The material of master 3 is gone after the synth reply.
		Assert.Null( param.m_CostumeParam.GetMateriarlFromMstID( 3 ) );
		Assert.Equal( 1, param.m_PlayerParam.GetPlayerParam().coin_num );
	}

	[Fact]
	public void ChosenIdolBecomesTheMainAndSelectedIdol()
	{
		CParamManager param = CMonoSingleton<CParamManager>.Instance;
		param.m_PlayerParam.DummyInit();
		param.m_IdolParam.AddIdolParam( Idol( "1", 1, 20 ) );
		param.m_IdolParam.AddIdolParam( Idol( "2", 2, 20 ) );
		// idol "2" was chosen before, in this run
		param.m_PlayerParam.SetMainCharacter( "2" );
		param.m_IdolParam.SetSelectIdolParam( param.m_IdolParam.GetIdolParam( "2" ) );
		CIdolSelectNetwork network = new GameObject( "IdolSelect" ).AddComponent<CIdolSelectNetwork>();

		// User character id "1" is sent with the second argument 1.
		network.SetMainIdolArg( "1", 1 );
		network.Request( (int)CIdolSelectNetwork.eREQUEST_TYPE.eREQUEST_SET_IDOL );

		Assert.True( StandInHost.RunUntil( () => !network.isRequest(), 5000 ) );
		Assert.Equal( new[] { "CharacterService.setMainCharacter" }, m_Server.Calls.ToArray() );
		Assert.Equal( 1, param.m_PlayerParam.GetSelectIdolMstID() );
		Assert.Equal( "1", param.m_IdolParam.GetSelectIdolParam().usr_character_id );
	}

	[Fact]
	public void CatalogueReplacesTheOldOneWithEveryMasterWear()
	{
		CCostumeParam costumes = CMonoSingleton<CParamManager>.Instance.m_CostumeParam;
		// An empty entry first: the count of 3 afterwards shows the reply replaced the catalogue
		// rather than adding to it.
		costumes.AddCotumeCatalogParam( new CAsMstWear() );
		CCosCatalogNetwork network = new GameObject( "CosCatalog" ).AddComponent<CCosCatalogNetwork>();

		network.Request( (int)CCosCatalogNetwork.eREQUEST_TYPE.eREQUEST_START );

		Assert.True( StandInHost.RunUntil( () => !network.isRequest(), 5000 ) );
		Assert.Equal( new[] { "WearService.getWearCatalog" }, m_Server.Calls.ToArray() );
		Assert.Equal( 3, costumes.GetCotumeCatalogParamMax() );
		Assert.Equal( "ワンピース", costumes.GetCotumeCatalogParam( 0 ).name );
		// The third entry is a master wear the player does not own (possess_flag 0).
		Assert.Equal( 0, costumes.GetCotumeCatalogParam( 2 ).possess_flag );
	}

	[Fact]
	public void SetPhotoLoadedAgainTakesTheSlotItAlreadyHolds()
	{
		// the save data's file access, and the photo of set 3 of character 12 in the capture folder
		GameObject loader = new GameObject( "HTLoadResourceManager" );
		// The loader is registered inactive under the path that CHTLoadResourceManager.GetInstance
		// loads, so it never runs as a scene object of its own.
		loader.SetActive( false );
		loader.AddComponent<CHTLoadResourceManager>();
		StandInHost.Prefabs["HTAssets/HTLoadResourceManager"] = loader;
		StandInHost.TemporaryCachePath = m_sSaveDir;
		CCoordinateCardResourceManager cards = CMonoSingleton<CCoordinateCardResourceManager>.Instance;
		// One frame lets the new card manager start before DirPath and GetFullPath are read.
		StandInHost.Step();
		Directory.CreateDirectory( cards.DirPath() );
		// Three placeholder bytes: only slot reuse is checked, not the image.
		File.WriteAllBytes( cards.GetFullPath( 3, 12, CCoordinateCardResourceManager.eDATA_TYPE.ePNG ), new byte[] { 1, 2, 3 } );

		int first = cards.Load( 3, 12, CCoordinateCardResourceManager.eDATA_TYPE.ePNG );

		Assert.NotEqual( -1, first );
		// A second Load of the same set, character and type returns the first slot instead of
		// taking a new one.
		Assert.Equal( first, cards.Load( 3, 12, CCoordinateCardResourceManager.eDATA_TYPE.ePNG ) );
	}

	// ---- the rules and error paths those jobs rest on ----

	[Fact]
	public void ProductionDataLoadsFromWhereTheGachaCodeAsksForIt()
	{
		// The same setup as CoreTests.MakeTableManager without the table manager: the loader
		// prefab under an inactive store, and a resource manager kept inactive until
		// m_InitListPath is set.
		GameObject store = new GameObject( "(prefabs)" );
		store.SetActive( false );
		GameObject loader = new GameObject( "HTLoadResourceManager" );
		loader.transform.SetParent( store.transform, false );
		loader.AddComponent<CHTLoadResourceManager>();
		StandInHost.Prefabs["HTAssets/HTLoadResourceManager"] = loader;
		GameObject obj = new GameObject( "ResourceManager" );
		obj.SetActive( false );
		CResourceManager resources = obj.AddComponent<CResourceManager>();
		resources.m_InitListPath = "Data/FileList/initlist";
		obj.SetActive( true );

		// CGachaWait's file and the productions' own id 5 in the table data category
		int handle = resources.Load( (int)CResourceManager.eRESOURCE_TYPE.eJSON, (int)CResourceBank.JSON.MST_GACHA_RESOURCE );
		// The production table type and the table-data category share one number; this pins that
		// down.
		Assert.Equal( (int)CResourceManager.eCATEGORY.eCATEGORY_TABLE_DATA, (int)CResourceManager.eTABLE_TYPE.eGachaProduction );
		Assert.True( StandInHost.RunUntil( () => resources.IsLoadEnd( handle ), 100 ) );
		// The loaded table text is deserialized into the production resource that the gacha code
		// reads.
		CGachaProductionResource data = CHTLoadResourceManager.GetInstance().Deserialize<CGachaProductionResource>( resources.GetTableData( handle ), "test" );

		// Gacha type lists must exist for the one-shot (0) and eleven-shot (1) productions.
		Assert.NotNull( data.GetOnceShotGachatypeDataList( 0 ) );
		Assert.NotNull( data.GetElevenShotGachatypeDataList( 1 ) );
		// every rarity of a drawn wear, and -1 for the freeze roll, has its probabilities
		foreach( int rarity in new[] { -1, 1, 2, 3, 4 } )
		{
			Assert.NotNull( data.GetOnceShotProbabilityDataList( rarity ) );
			Assert.NotNull( data.GetElevenShotProbabilityDataList( rarity ) );
		}
	}

	[Fact]
	public void ClosetExpansionRefusedByTheServerLeavesTheClosetAsItWas()
	{
		CParamManager param = CMonoSingleton<CParamManager>.Instance;
		param.m_IdolParam.AddIdolParam( Idol( "7", 7, 30 ) );
		m_Server.SetCode( "CharacterService.expandCloset", StatusCodes.kStatusServerError );
		CItemListNetwork network = new GameObject( "ItemList" ).AddComponent<CItemListNetwork>();
		// the screen's own handling of the code, without the common error popup
		network.AddExclusionList( StatusCodes.kStatusServerError );

		network.SetExpandClosetArg( "7", 1 );
		network.Request( (int)CItemListNetwork.eREQUEST_TYPE.eREQUEST_EXPAND_CLOSET );

		Assert.True( StandInHost.RunUntil( () => !network.isRequest(), 5000 ) );
		Assert.Equal( new[] { "CharacterService.expandCloset" }, m_Server.Calls.ToArray() );
		// The refused call leaves exactly one error message with the screen.
		Assert.Single( network.GetErrorMessage() );
		Assert.Equal( 30, param.m_IdolParam.GetIdolParam( "7" ).max_closet );
	}

	[Fact]
	public void MyBoxShowsOnlyCostumesOfNoIdolAndAccessoriesTakeEveryAccessoryPart()
	{
		SetupCostumes();
		// shelf: my box, part: all accessories, status: costume level, order: ascending
		CCostumeThumbList list = CostumeList( 0, 4, 5, 0 );

		list.Setup();

		// Only owner-less wears; of those the accessories 22 (level 2) then 21 (level 5), the top
		// 23 left out.
		Assert.Equal( new[] { "22", "21" }, Shown( list ) );
		Assert.Equal( "0", list.GetShelfUser() );
	}

	[Fact]
	public void DescendingOrderKeepsTheEquipNothingIconFirst()
	{
		SetupCostumes();
		// Shelf of idol "1", part choice 0, status rarity, descending.
		CCostumeThumbList list = CostumeList( 1, 0, 3, 1 );
		list.SetEquipNoneIconCreateFlag( true );

		list.Setup();

		List<CCostumeIcon> icons = list.GetCostumeIconList();
		// The equip-nothing icon has no m_Wear and stays first; 14 and 13 (both rarity 3) come
		// before 11 (rarity 2) and 12 (rarity 1).
		Assert.Null( icons[0].m_Wear );
		Assert.Equal( new[] { "(none)", "14", "13", "11", "12" }, Shown( list ) );
	}

	// ---- what the tests hand to the screens ----

	/// <summary>
	/// Two idols ("1" selected) and costumes: tops 11 (rarity 2, idol 1), 12 (rarity 1, idol 1),
	/// 13 (rarity 3, idol 1), a set 14 (rarity 3, idol 1), a top 15 of idol 2, and in the my box
	/// accessories 21 (ear, level 5) and 22 (head, level 2) and a top 23.
	/// </summary>
	private static void SetupCostumes()
	{
		CParamManager param = CMonoSingleton<CParamManager>.Instance;
		param.m_IdolParam.AddIdolParam( Idol( "1", 1, 20 ) );
		param.m_IdolParam.AddIdolParam( Idol( "2", 2, 20 ) );
		// Idol "1" is the selected one, so shelf choice 1 shows its closet.
		param.m_IdolParam.SetSelectIdolParam( param.m_IdolParam.GetIdolParam( "1" ) );
		CAsWear ear = Wear( "21", 21, 8, 1, null );
		ear.wear_status.level = 5;
		CAsWear head = Wear( "22", 22, 6, 1, null );
		head.wear_status.level = 2;
		// Wears 21, 22 and 23 have no owner and so sit in the my box.
		param.m_CostumeParam.SetCostumeParam( new CAsWear[] {
			Wear( "11", 11, 3, 2, "1" ), Wear( "12", 12, 3, 1, "1" ), Wear( "13", 13, 3, 3, "1" ),
			Wear( "14", 14, 2, 3, "1" ), Wear( "15", 15, 3, 2, "2" ), ear, head, Wear( "23", 23, 3, 1, null ),
		}, null );

		CTableManager tables = CMonoSingleton<CTableManager>.Instance;
		List<string> wears = new List<string>();
		foreach( int id in new[] { 11, 12, 13, 14, 15, 21, 22, 23 } )
		{
			// Each master wear row carries only id, read_name and genre 1.
			wears.Add( "{\"id\":\"" + id + "\",\"read_name\":\"wear" + id + "\",\"mst_genre_id\":1}" );
		}
		tables.m_MstWear = Table<CMstWear>( "{\"mst_wear\":[" + string.Join( ",", wears ) + "]}" );
		// Thumbnail, color and cheer-skill tables are set empty, so their lookups find no rows.
		tables.m_MstWearThumbnail = Table<CMstWearThumbnail>( "{\"mst_wear_thumbnail\":[]}" );
		tables.m_MstColor = Table<CMstWearColor>( "{\"mst_wear_color\":[]}" );
		tables.m_MstSkillCheerDetails = Table<CMstSkillCheerDetails>( "{\"mst_skill_cheer_details\":[]}" );
	}

	/// <summary>
	/// The costume list as its scene holds it: an icon grid, an icon to copy, four sort labels and
	/// a four-column sort popup whose first choices are the given ones.
	/// </summary>
	private static CCostumeThumbList CostumeList( int a_iShelf, int a_iPart, int a_iStatus, int a_iOrder )
	{
		GameObject obj = new GameObject( "CostumeThumbList" );
		CCostumeThumbList list = obj.AddComponent<CCostumeThumbList>();
		GameObject root = new GameObject( "IconRoot" );
		root.AddComponent<UIGrid>();
		GameObject iconBase = new GameObject( "IconBase" );
		Fill( iconBase.AddComponent<CCostumeIcon>() );
		List<UILabel> labels = new List<UILabel>();
		CPopupSort popup = new GameObject( "PopupSort" ).AddComponent<CPopupSort>();
		// Four columns, one each for the shelf, part, status and order choices added below.
		popup.m_PopupList = new CPopupSort.PopupParam[4];
		for( int i = 0; i < 4; i++ )
		{
			labels.Add( new GameObject( "SortLabel" + i ).AddComponent<UILabel>() );
			CPopupSort.PopupParam column = new CPopupSort.PopupParam();
			column.m_CategoryText = new GameObject( "Category" + i );
			column.m_CategoryText.AddComponent<UILabel>();
			column.m_CategoryList = new GameObject( "List" + i );
			column.m_UIPopupList = column.m_CategoryList.AddComponent<UIScrollablePopupList>();
			popup.m_PopupList[i] = column;
		}
		// These fields are set by reflection; m_PopupSort is assigned directly.
		Set( list, "m_IconRoot", root );
		Set( list, "m_IconBase", iconBase.GetComponent<CCostumeIcon>() );
		Set( list, "m_SortLabel", labels );
		list.m_PopupSort = popup;
		list.SetSortType( CCostumeThumbList.eSORT_TYPE.eLIST );
		// Default choices are added in column order: shelf, part, status, order.
		foreach( int choice in new[] { a_iShelf, a_iPart, a_iStatus, a_iOrder } )
		{
			list.AddDefaultIdx( choice );
		}
		return list;
	}

	/// <summary>The user wear ids of the icons in the grid, in grid order ("(none)" for the equip-nothing icon).</summary>
	private static string[] Shown( CCostumeThumbList a_List )
	{
		List<string> shown = new List<string>();
		foreach( CCostumeIcon icon in a_List.GetCostumeIconList() )
		{
			// Only active icons that have a parent are counted.
			if( icon.gameObject.activeSelf && icon.transform.parent != null )
			{
				// The equip-nothing icon has no m_Wear and shows as "(none)".
				shown.Add( icon.m_Wear == null ? "(none)" : icon.m_Wear.usr_wear_id );
			}
		}
		return shown.ToArray();
	}

	/// <summary>Master tables for one base wear (10, rarity 2) and one material (20, rarity 1).</summary>
	private static void SetupStrengtheningTables()
	{
		CTableManager tables = CMonoSingleton<CTableManager>.Instance;
		// Base master 10: 40 experience, skill base 10, synth coin 5, level cap 5, patterns 1/2/3;
		// material master 20: 60 experience, skill base 20, synth coin 7.
		tables.m_MstWear = Table<CMstWear>( "{\"mst_wear\":[" +
			"{\"id\":\"10\",\"mst_wear_part_id\":3,\"mst_wear_rarity_id\":2,\"skill_level_1\":1,\"charm\":100,\"experience\":40,\"synth_skill_base\":10,\"synth_material_coin\":5,\"max_level_initial\":5,\"levelup_pattern\":1,\"excess_growthup_pattern\":2,\"gradeup_pattern\":3,\"experience_type\":1}," +
			"{\"id\":\"20\",\"mst_wear_part_id\":1,\"mst_wear_rarity_id\":1,\"skill_level_1\":1,\"experience\":60,\"synth_skill_base\":20,\"synth_material_coin\":7,\"experience_type\":1}]}" );
		// In the coin sum 100 + 50 × 2 + 5, 100 is BASE_RARE2_SYNTHESIS_COST, 2 is
		// COST_RARE2_COEFFICIENT and 50 is 40 + 20 × 0.5 (EXPERIENCE_RARE2_COEFFICIENT); the
		// material's term uses COST_RARE1_COEFFICIENT 1.
		tables.m_MstCalculationParameter = Table<CMstCalculationParameter>( "{\"mst_calculation_parameter\":[" +
			"{\"id\":1,\"label\":\"EXPERIENCE_RARE2_COEFFICIENT\",\"value\":0.5}," +
			"{\"id\":2,\"label\":\"BASE_RARE2_SYNTHESIS_COST\",\"value\":100}," +
			"{\"id\":3,\"label\":\"COST_RARE2_COEFFICIENT\",\"value\":2}," +
			"{\"id\":4,\"label\":\"COST_RARE1_COEFFICIENT\",\"value\":1}]}" );
		// Synthesis points at level 1: 30 for rarity 2, 10 for rarity 1.
		tables.m_MstSkillSynthesisPoint = Table<CMstSkillSynthesisPoint>( "{\"mst_skill_synthesis_point\":[" +
			"{\"mst_wear_rarity_id\":2,\"level\":1,\"point\":30},{\"mst_wear_rarity_id\":1,\"level\":1,\"point\":10}]}" );
		// Skill levelup points for rarity 2: 40 to level 2, 80 to level 3.
		tables.m_MstSkillLevelupPoint = Table<CMstSkillLevelupPoint>( "{\"mst_skill_levelup_point\":[" +
			"{\"mst_wear_rarity_id\":2,\"level\":2,\"point\":40},{\"mst_wear_rarity_id\":2,\"level\":3,\"point\":80}]}" );
		// Total experience to reach each level for experience type 1: 0, 30, 70, 120, 200.
		tables.m_MstWearExperience = Table<CMstWearExperience>( "{\"mst_wear_experience\":[" +
			"{\"experience_type\":1,\"level\":1,\"experience\":0},{\"experience_type\":1,\"level\":2,\"experience\":30}," +
			"{\"experience_type\":1,\"level\":3,\"experience\":70},{\"experience_type\":1,\"level\":4,\"experience\":120}," +
			"{\"experience_type\":1,\"level\":5,\"experience\":200}]}" );
		// Growth type 1 (levelup_pattern) maps to growth 11 and type 3 (gradeup_pattern) to growth
		// 13; value_type 0 adds a flat value, 1 a percentage, as in the charm sum 10 + 5% + 20.
		tables.m_MstWearGrowthType = Table<CMstWearGrowthType>( "{\"mst_wear_growth_type\":[" +
			"{\"growth_type\":1,\"status\":0,\"growth_id\":11},{\"growth_type\":3,\"status\":0,\"growth_id\":13}]}" );
		tables.m_MstWearGrowth = Table<CMstWearGrowth>( "{\"mst_wear_growth\":[" +
			"{\"growth_id\":11,\"level\":2,\"value_type\":0,\"value\":10},{\"growth_id\":11,\"level\":3,\"value_type\":1,\"value\":5}," +
			"{\"growth_id\":13,\"level\":1,\"value_type\":0,\"value\":20}]}" );
		// Raises the level cap on a grade up: 5 becomes 10.
		tables.m_MstConfig = Table<CMstConfig>( "{\"mst_config\":{\"WEAR_GRADEUP_LEVEL_UP_NUM\":{\"int_value\":5}}}" );
	}

	private static CAsGetMyCharacter Idol( string a_sId, int a_iMstId, int a_iCloset )
	{
		// Class 1, the given closet size, and a first name equal to its id.
		CAsGetMyCharacter idol = new CAsGetMyCharacter();
		idol.usr_character_id = a_sId;
		idol.mst_character_id = a_iMstId;
		idol.mst_class_id = 1;
		idol.max_closet = a_iCloset;
		idol.last_name = "Idol";
		idol.first_name = a_sId;
		return idol;
	}

	private static CAsWear Wear( string a_sId, int a_iMstId, int a_iPart, int a_iRarity, string a_sOwner )
	{
		// Level 1 and charm 100, the value the charm totals start from; a null owner puts the wear
		// in the my box.
		CAsWear wear = new CAsWear();
		wear.usr_wear_id = a_sId;
		wear.usr_character_id = a_sOwner;
		wear.mst_wear_id = a_iMstId;
		wear.mst_wear_part_id = a_iPart;
		wear.mst_wear_rarity_id = a_iRarity;
		wear.mst_wear_color_id = 1;
		wear.max_base_up = 2;
		wear.skill_level_1 = 1;
		wear.wear_status = new CAsWearStatus();
		wear.wear_status.level = 1;
		wear.wear_status.charm = 100;
		return wear;
	}

	private static CCostumeIcon Icon( CAsWear a_Wear )
	{
		CCostumeIcon icon = new GameObject( "Icon" + a_Wear.usr_wear_id ).AddComponent<CCostumeIcon>();
		icon.m_Wear = a_Wear;
		return icon;
	}

	private static T Table<T>( string a_sJson )
	{
		// JsonFx reads the inline JSON straight into the master-table class.
		return JsonFx.Json.JsonReader.Deserialize<T>( a_sJson );
	}

	private static void Set( object a_Target, string a_sField, object a_Value )
	{
		// Reaches private fields by name on the object's own type; a wrong name makes GetField
		// return null and SetValue throw.
		a_Target.GetType().GetField( a_sField, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public ).SetValue( a_Target, a_Value );
	}

	/// <summary>What the icon's prefab would hold: each empty serialized engine or UI field gets a blank object of its type.</summary>
	private static void Fill( Component a_Component )
	{
		// With these flags GetFields does not return private fields declared on base classes, so
		// those stay unset.
		foreach( FieldInfo field in a_Component.GetType().GetFields( BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public ) )
		{
			Type type = field.FieldType;
			bool serialized = field.IsPublic || field.GetCustomAttribute<SerializeField>() != null;
			// Only fields that the engine would serialize (public or [SerializeField]), typed as a
			// non-abstract Component and still null, are filled.
			if( !serialized || !typeof( Component ).IsAssignableFrom( type ) || type.IsAbstract || field.GetValue( a_Component ) != null )
			{
				continue;
			}
			// Only engine types (the assembly of GameObject) or types whose name starts with "UI"
			// get a child object named after the field; other component types stay null.
			if( type.Assembly == typeof( GameObject ).Assembly || type.Name.StartsWith( "UI" ) )
			{
				GameObject child = new GameObject( field.Name );
				child.transform.SetParent( a_Component.transform, false );
				field.SetValue( a_Component, child.AddComponent( type ) );
			}
		}
	}

	// ---- ItemList, CosCatalog and CostumeIdolStatus ----

	[Fact]
	public void ItemListGetsTheItemsAndTheMaterials()
	{
		CItemListNetwork network = new GameObject( "ItemList" ).AddComponent<CItemListNetwork>();

		network.Request( (int)CItemListNetwork.eREQUEST_TYPE.eREQUEST_START );

		Assert.True( StandInHost.RunUntil( () => !network.isRequest(), 5000 ) );
		Assert.Equal( new[] { "PlayerService.getItemList" }, m_Server.Calls.ToArray() );
		Assert.Equal( 1, CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetItemListDataFromMstID( 1 ).num );
		// The first material in the costume parameter is master wear 3.
		Assert.Equal( 3, CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetMaterial( 0 ).mst_wear_id );
	}

	[Fact]
	public void SkillTappedAndConfirmedIsSetForTheSelectedIdol()
	{
		// The selected idol "1" is the one whose skill the request names.
		CMonoSingleton<CParamManager>.Instance.m_IdolParam.SetSelectIdolParam( new CAsGetMyCharacter { usr_character_id = "1" } );
		GameObject main = new GameObject( "CostumeIdolStatus" );
		// Inactive while its components are added.
		main.SetActive( false );
		CCostumeIdolStatusNetwork network = main.AddComponent<CCostumeIdolStatusNetwork>();
		GameObject window = new GameObject( "Popup" );
		window.SetActive( false );
		window.AddComponent<Animator>();
		CPopup popup = window.AddComponent<CPopup>();
		Fill( popup );
		// Fill sets only Component fields; the parent and button slots get plain objects here.
		foreach( string name in new[] { "m_PopupParent", "m_OKButton", "m_YesButton", "m_NoButton" } )
		{
			Set( popup, name, new GameObject( name ) );
		}
		window.SetActive( true );
		CSkillChange skills = new GameObject( "SkillChange" ).AddComponent<CSkillChange>();
		Set( skills, "m_CosIdolStatusMain", main.AddComponent<CCostumeIdolStatusMain>() );
		Set( skills, "m_Popup", popup );

		// The tapped object's name "7" becomes the skill id; the Yes button confirms it.
		skills.OnSkillClick( new GameObject( "7" ) );
		popup.ButtonClick( new GameObject( "YesButton" ) );

		// Waits only until the call reaches the server, then reads the request's private fields by
		// reflection.
		Assert.True( StandInHost.RunUntil( () => m_Server.Calls.Count > 0, 5000 ) );
		Assert.Equal( new[] { "CharacterService.setSkill" }, m_Server.Calls.ToArray() );
		object request = typeof( CCostumeIdolStatusNetwork ).GetField( "m_ReqSetSkill", BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( network );
		Assert.Equal( "1", request.GetType().GetField( "m_sIdolID", BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( request ) );
		Assert.Equal( "7", request.GetType().GetField( "m_sIdolSkillID", BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( request ) );
	}

	[Fact]
	public void IdolsAreListedByCharmWithTheClassesNotYetOpenGreyed()
	{
		CParamManager param = CMonoSingleton<CParamManager>.Instance;
		CAsGetMyCharacter first = Idol( "1", 1, 20 );
		// Charm 40 against 10 sets the order; open class 1 against 3 sets the greying.
		first.charm = 40;
		first.open_mst_class_id = 1;
		CAsGetMyCharacter second = Idol( "2", 2, 20 );
		second.charm = 10;
		second.open_mst_class_id = 3;
		param.m_IdolParam.AddIdolParam( first );
		param.m_IdolParam.AddIdolParam( second );
		// the screen as the player builds it: its blank item holds the class thumbnails that the code looks up by number
		GameObject obj = new GameObject( "IdolSelect" );
		CIdolSelect select = obj.AddComponent<CIdolSelect>();
		Type.GetType( "Program, player" ).GetMethod( "FillPlaceholders", BindingFlags.Static | BindingFlags.NonPublic ).Invoke( null, new object[] { obj, select, 0 } );

		foreach( string step in new[] { "IdolItemSpriteCreate", "IdolItemStatusSetting" } )
		{
			// The two private build steps, run in this order by reflection.
			typeof( CIdolSelect ).GetMethod( step, BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( select, null );
		}

		// charm ascending: idol "2" (10), then idol "1" (40); an item is named by its place in the idol list
		Transform grid = select.m_ScrollGrid.transform;
		Assert.Equal( new[] { "1", "0" }, new[] { grid.GetChild( 0 ).name, grid.GetChild( 1 ).name } );
		// idol "1" has its first class open: its other two thumbnails are grey; idol "2" has all three open
		GameObject thumbs = grid.GetChild( 1 ).gameObject.FindDeep( "IdolThum" );
		Assert.Equal( 1f, thumbs.FindDeep( "0" ).GetComponent<UISprite>().color.r );
		// A grey thumbnail has red 85/255, compared to 3 decimals; an open one keeps 1.
		Assert.Equal( 85f / 255f, thumbs.FindDeep( "2" ).GetComponent<UISprite>().color.r, 3 );
		Assert.Equal( 1f, grid.GetChild( 0 ).gameObject.FindDeep( "IdolThum" ).FindDeep( "2" ).GetComponent<UISprite>().color.r );
	}

	[Fact]
	public void ElevenShotBoardHoldsTheMeshAndTheFrameSheetThatTheProductionMeasures()
	{
		// as the player starts: a board model that is not shipped loads blank, filled by the rule
		MethodInfo fill = Type.GetType( "Program, player" ).GetMethod( "BlankFill", BindingFlags.NonPublic | BindingFlags.Static );
		StandInHost.BlankFill = ( a_Blank, a_Path ) => fill.Invoke( null, new object[] { a_Blank, a_Path } );
		CActorBase board = new GameObject( "Board" ).AddComponent<CActorBase>();
		// m_Object is set by reflection to a copy of the blank board model.
		Set( board, "m_Object", UnityEngine.Object.Instantiate( Resources.Load<GameObject>( "Data/3D/effect/not_shipped" ) ) );

		// CGachaProductionEleven.SetupWait keeps the board's "costume" vertices and cuts its "frame" into 256-pixel cells
		Assert.Empty( board.GetVertices( "costume" ) );
		// Integer division: any height from 512 to 767 gives the two 256-pixel rows.
		Assert.Equal( 2, board.GetMaterialTexture( "frame" ).height / 256 );
	}

	[Fact]
	public void CostumeListAsThePlayerBuildsItHoldsALabelAndAColumnPerSortCategory()
	{
		SetupCostumes();
		// as the player fills a blank: SetupPopupSort pairs the labels and the popup's columns with the categories SetupSortItem adds
		GameObject obj = new GameObject( "CostumeThumbList" );
		CCostumeThumbList list = obj.AddComponent<CCostumeThumbList>();
		Type.GetType( "Program, player" ).GetMethod( "FillPlaceholders", BindingFlags.Static | BindingFlags.NonPublic ).Invoke( null, new object[] { obj, list, 0 } );
		// No default choices are added here, unlike CostumeList.
		list.SetSortType( CCostumeThumbList.eSORT_TYPE.eLIST );

		list.Setup();

		List<UILabel> labels = (List<UILabel>)typeof( CCostumeThumbList ).GetField( "m_SortLabel", BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( list );
		Assert.Equal( new[] { "マイボックス", "すべて", "衣装名", "昇順" }, labels.ConvertAll( a_Label => a_Label.text ).ToArray() );
		Assert.Equal( 4, list.m_PopupSort.m_PopupList.Length );
		Assert.Equal( "0", list.GetShelfUser() );
	}

	[Fact]
	public void WearSelectIconsAsThePlayerBuildsThemTakeTheDrags()
	{
		SetupCostumes();
		// the icons are copies of the icon base: what IconCreate takes from them sits on the base's blank
		GameObject obj = new GameObject( "CostumeNewThumbList" );
		CCostumeNewThumbList list = obj.AddComponent<CCostumeNewThumbList>();
		Type.GetType( "Program, player" ).GetMethod( "FillPlaceholders", BindingFlags.Static | BindingFlags.NonPublic ).Invoke( null, new object[] { obj, list, 0 } );

		list.IconCreate();

		List<CCostumeIcon> icons = (List<CCostumeIcon>)typeof( CCostumeNewThumbList ).GetField( "m_CostumeIconList", BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( list );
		// The player-built list creates four icons.
		Assert.Equal( 4, icons.Count );
		Assert.All( icons, a_Icon => Assert.NotNull( a_Icon.GetComponent<CDragDropItemCosCustom>() ) );
	}

	[Fact]
	public void TheShownPopupTakesTheTapBeforeTheHiddenOneBeforeIt()
	{
		// CCostumeNew as the player builds it: the wear list's hidden popup comes before the one that asks
		Type player = Type.GetType( "Program, player" );
		GameObject scene = new GameObject( "CostumeNew" );
		CPopup[] popups = new CPopup[2];
		for( int i = 0; i < popups.Length; i++ )
		{
			GameObject window = new GameObject( "Popup" + i );
			window.SetActive( false );
			window.transform.SetParent( scene.transform, false );
			window.AddComponent<Animator>();
			popups[i] = window.AddComponent<CPopup>();
			player.GetMethod( "FillPlaceholders", BindingFlags.Static | BindingFlags.NonPublic ).Invoke( null, new object[] { window, popups[i], 0 } );
			window.SetActive( true );
		}
		// Only popup 1 is shown; popup 0 comes first under the scene but stays hidden.
		popups[1].PlayViewAnimation( true );
		// Click works on the scene held in the player's static s_SceneMain, which is cleared again
		// after the click.
		player.GetField( "s_SceneMain", BindingFlags.Static | BindingFlags.NonPublic ).SetValue( null, scene );

		// Presses YesButton, which only the shown popup should take.
		player.GetMethod( "Click", BindingFlags.Static | BindingFlags.NonPublic ).Invoke( null, new object[] { 0, "ButtonClick:YesButton" } );

		player.GetField( "s_SceneMain", BindingFlags.Static | BindingFlags.NonPublic ).SetValue( null, null );
		Assert.Equal( CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NONE, popups[0].GetPushButton() );
		Assert.Equal( CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK, popups[1].GetPushButton() );
	}

	[Fact]
	public void StrengtheningEffectLoadsItsModelAndMotionFromTheirFileListRows()
	{
		GameObject store = new GameObject( "(prefabs)" );
		store.SetActive( false );
		GameObject loader = new GameObject( "HTLoadResourceManager" );
		loader.transform.SetParent( store.transform, false );
		loader.AddComponent<CHTLoadResourceManager>();
		StandInHost.Prefabs["HTAssets/HTLoadResourceManager"] = loader;
		GameObject obj = new GameObject( "ResourceManager" );
		obj.SetActive( false );
		CResourceManager resources = obj.AddComponent<CResourceManager>();
		resources.m_InitListPath = "Data/FileList/initlist";
		obj.SetActive( true );

		// CCostumeStrengtheningEvent.LoadRequest: model 48 of category 4 with motion 204, which CMotion loads from category 6
		int model = resources.Load( 4, 48 );
		int motion = resources.Load( 6, 204 );

		Assert.True( StandInHost.RunUntil( () => resources.IsLoadEnd( model ) && resources.IsLoadEnd( motion ), 100 ) );
		Assert.IsType<GameObject>( resources.GetData( model ) );
		// The motion loads as an animator controller, the model as a GameObject.
		Assert.IsAssignableFrom<RuntimeAnimatorController>( resources.GetData( motion ) );
	}

	[Fact]
	public void SoldWearLeavesTheClosetAndALockedWearStaysLocked()
	{
		CParamManager param = CMonoSingleton<CParamManager>.Instance;
		param.m_PlayerParam.DummyInit();
		CCostumeListNetwork network = new GameObject( "CostumeList" ).AddComponent<CCostumeListNetwork>();
		CCostumeInfoDialogNetwork dialog = new GameObject( "Dialog" ).AddComponent<CCostumeInfoDialogNetwork>();

		// the closet's sale of the unworn wear, then the info dialog's lock of a worn one
		network.SetSellWearArg( new[] { "5" } );
		// Wear "5" is sold first, then worn wear "1" is locked; both calls reach the same server
		// in order.
		network.Request( (int)CCostumeListNetwork.eREQUEST_TYPE.eREQUEST_SELL );
		Assert.True( StandInHost.RunUntil( () => !network.isRequest(), 5000 ) );
		dialog.SetLockStateArg( "1", 1 );
		dialog.Request( (int)CCostumeInfoDialogNetwork.eREQUEST_TYPE.eREQUEST_LOCK );
		Assert.True( StandInHost.RunUntil( () => !dialog.isRequest(), 5000 ) );

		Assert.Equal( new[] { "WearService.sellWear", "WearService.setLockState" }, m_Server.Calls.ToArray() );
		Assert.Null( param.m_CostumeParam.GetMateriarlFromMstID( 3 ) );
		// The sale brings the player's coins to 1100.
		Assert.Equal( 1100, param.m_PlayerParam.GetPlayerParam().coin_num );
		Assert.Equal( 1, param.m_CostumeParam.GetCostumeParameter( "1" ).lock_state );
	}
}
