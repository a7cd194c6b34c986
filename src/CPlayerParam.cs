/*
 * Holds the player's status response, a management flag and the item list. Responses from other
 * screens (present box, closet expansion, stamina heal, shop purchases) patch counts into this
 * same status object. Several lookups go through the CParamManager singleton instead of this
 * instance, and read idol data from its m_IdolParam. Many methods dereference m_PlayerParam
 * without a null check, so SetPlayerParam or DummyInit has to run after Initialize before they are
 * called.
 */
using UnityEngine;
using System.Collections.Generic;

//==============================================================
/** 
 * プレイヤーパラメータクラス
*/
public class CPlayerParam
{
	//==============================================================
	private CAsGetNowPlayerStatusAll 		m_PlayerParam;				//プレイヤーステータス
    /// <summary>
    /// Only written and read through SetManageMentFlag and GetManageMentFlag; Initialize resets it
    /// to 0.
    /// </summary>
    private int m_ManagementFlag;				//アイドル出現判定などに使う


	//アイテムリスト
	private List< CAsItem >					m_ItemList = new List< CAsItem >();

	//==============================================================
	public CPlayerParam()
	{
	}

	//==============================================================
    private static Dictionary<int, string> cache = new Dictionary<int, string>();
	/// <summary>
	/// 初期化
	/// </summary>
	public void Initialize()
	{
		// Status is null after a reset, until SetPlayerParam stores a response.
		m_PlayerParam = null;
        m_ManagementFlag = 0;
		// The static name cache used by GetItemName is not cleared here, so it outlives
		// Initialize.
		m_ItemList.Clear();
	}

	public void DummyInit()
	{
		// Fills the status with fixed literals. Each nickname list has one entry whose ID "1"
		// matches the selected first and last IDs, so GetStreetName returns the first-half sample
		// name followed by the last-half one.
		m_PlayerParam = new CAsGetNowPlayerStatusAll();
		m_PlayerParam.name							= "テストプレイヤー";
		m_PlayerParam.usr_nickname_id_first			= "1";
		m_PlayerParam.usr_nickname_id_last			= "1";
		m_PlayerParam.comment						= "コメント";
		m_PlayerParam.stone_num						= 35;
		m_PlayerParam.free_stone_num				= 11;
		m_PlayerParam.coin_num						= 2754;
		m_PlayerParam.wear_ticket_gold_num			= 3;
		m_PlayerParam.acce_ticket_num				= 4;
		m_PlayerParam.drink_num						= 6;
		m_PlayerParam.max_friend					= 5;
		m_PlayerParam.usr_character_id_main			= "1";
		m_PlayerParam.invitation_code				= "ABCDEFG";
		m_PlayerParam.invitee						= 1;
		m_PlayerParam.max_common_closet				= 3;
        // Three zero-filled entries each.
        m_PlayerParam.mst_prefecture_id             = new int[3];
        m_PlayerParam.mst_landmark_id               = new int[3];

		CAsNickname l_Nickname1						= new CAsNickname();
		l_Nickname1.usr_nickname_id					= "1";
		l_Nickname1.nickname						= "前半通り名";
		m_PlayerParam.nickname_first_list			= new CAsNickname[1];
		m_PlayerParam.nickname_first_list[0]		= l_Nickname1;

		CAsNickname l_Nickname2						= new CAsNickname();
		l_Nickname2.usr_nickname_id					= "1";
		l_Nickname2.nickname						= "後半通り名";
		m_PlayerParam.nickname_last_list			= new CAsNickname[1];
		m_PlayerParam.nickname_last_list[0]		= l_Nickname2;
	}

    /// <summary>
    /// 数値を3桁ごとに「,」で区切った数値を取得
    /// (年収 900億円、とかね)
    /// </summary>
    /// <param name="a_iNum">数値</param>
    /// <returns>3桁ごとに「,」で区切った数値</returns>
    public string NumToCommaNumConv( int a_iNum )
    {
        // "#,0" groups thousands with the current culture's separator and always shows at least
        // one digit. For example, 1234567 gives "1,234,567", -1234 gives "-1,234" and 0 gives "0".
        string l_stString = string.Format( "{0:#,0}", a_iNum );
        return l_stString;
    }

    /// <summary>
    /// トレーナー名に含む通り名の前後半を取得
    /// </summary>
    /// <returns>通り名</returns>
    public string GetStreetName()
    {
        // Appends every first-list nickname whose ID equals usr_nickname_id_first, then every
        // matching last-list nickname. A null list or no match adds nothing, so the result can be
        // empty. An ID that appears twice in a list is appended twice.
        string l_stName = string.Empty;

        if( m_PlayerParam.nickname_first_list != null )
        {
	        for( int i = 0; i < m_PlayerParam.nickname_first_list.Length; i++ )
	        {
		         if( m_PlayerParam.nickname_first_list[i].usr_nickname_id == m_PlayerParam.usr_nickname_id_first )
		         {
		            l_stName += m_PlayerParam.nickname_first_list[i].nickname;
		         }
	        }
        }

         if( m_PlayerParam.nickname_last_list != null )
         {
              for( int i = 0; i < m_PlayerParam.nickname_last_list.Length; i++ )
              {
	               if( m_PlayerParam.nickname_last_list[i].usr_nickname_id == m_PlayerParam.usr_nickname_id_last )
	               {
	                  l_stName += m_PlayerParam.nickname_last_list[i].nickname;
	               }
              }
         }

        return l_stName;
    }

    public int GetAllStarStoneNum()
    {
        // Sums stone_num and free_stone_num; with the DummyInit values that is 35 + 11 = 46.
        int ret =  m_PlayerParam.stone_num + m_PlayerParam.free_stone_num;
		return ret;
    }

	public CAsGetNowPlayerStatusAll GetPlayerParam()
	{
		return m_PlayerParam;
	}

	public void SetPlayerParam( CAsGetNowPlayerStatusAll a_Param )
	{
		m_PlayerParam = a_Param;
	}

	public int GetSelectIdolMstID()
	{
		int		l_iIdolMstID = 0;

		// Reads the singleton's player data, not this instance's. It returns the mst_character_id
		// of the first idol whose usr_character_id equals usr_character_id_main. The result is 0
		// when there is no status (a warning is logged) or when no idol matches.
		CAsGetNowPlayerStatusAll l_Player = CMonoSingleton< CParamManager >.Instance.m_PlayerParam.GetPlayerParam();
		if( l_Player != null )
		{
			for( int i = 0; i < CMonoSingleton< CParamManager >.Instance.m_IdolParam.GetIdolMax(); i++ )
			{
				if( CMonoSingleton< CParamManager >.Instance.m_IdolParam.GetIdolParam( i ).usr_character_id == l_Player.usr_character_id_main )
				{
					l_iIdolMstID = CMonoSingleton< CParamManager >.Instance.m_IdolParam.GetIdolParam( i ).mst_character_id;
					break;
				}
			}
		}
		else
		{
			Debug.LogWarning( "[GetSelectIdolMstID] CAsGetNowPlayerStatusAll null" );
		}

		return l_iIdolMstID;
	}

	public int GetSelectIdolClassMstID()
	{
		int		l_iIdolMstID = 0;
		
		// Same search as GetSelectIdolMstID, but returns mst_class_id; 0 when there is no status
		// or no match.
		CAsGetNowPlayerStatusAll l_Player = CMonoSingleton< CParamManager >.Instance.m_PlayerParam.GetPlayerParam();
		if( l_Player != null )
		{
			for( int i = 0; i < CMonoSingleton< CParamManager >.Instance.m_IdolParam.GetIdolMax(); i++ )
			{
				if( CMonoSingleton< CParamManager >.Instance.m_IdolParam.GetIdolParam( i ).usr_character_id == l_Player.usr_character_id_main )
				{
					l_iIdolMstID = CMonoSingleton< CParamManager >.Instance.m_IdolParam.GetIdolParam( i ).mst_class_id;
					break;
				}
			}
		}
		else
		{
			Debug.LogWarning( "[GetSelectIdolClassMstID] CAsGetNowPlayerStatusAll null" );
		}
		
		return l_iIdolMstID;
	}

	public int GetIdolMstID( string a_sIdolID )
	{
		int		l_iIdolMstID = 0;

		// Needs no player status. Returns the first matching idol's mst_character_id, or 0 if none
		// matches.
		for( int i = 0; i < CMonoSingleton< CParamManager >.Instance.m_IdolParam.GetIdolMax(); i++ )
		{
			if( CMonoSingleton< CParamManager >.Instance.m_IdolParam.GetIdolParam( i ).usr_character_id == a_sIdolID )
			{
				l_iIdolMstID = CMonoSingleton< CParamManager >.Instance.m_IdolParam.GetIdolParam( i ).mst_character_id;
				break;
			}
		}

		return l_iIdolMstID;
	}

    public void SetMainCharacter( string a_sID )
    {
        // Throws NullReferenceException if no status has been stored.
        m_PlayerParam.usr_character_id_main = a_sID;
    }

	public void SetPresentBoxPlayer( CAsCheckPresentBoxPlayer a_Param )
	{
		// Copies eight counts from the present-box response into the held status. The item list is
		// not touched.
		m_PlayerParam.acce_ticket_num = a_Param.acce_ticket_num;
		m_PlayerParam.coin_num = a_Param.coin_num;
		m_PlayerParam.drink_num = a_Param.drink_num;
		m_PlayerParam.free_stone_num = a_Param.free_stone_num;
		m_PlayerParam.max_common_closet = a_Param.max_common_closet;
		m_PlayerParam.max_friend = a_Param.max_friend;
		m_PlayerParam.stone_num = a_Param.stone_num;
		m_PlayerParam.wear_ticket_gold_num = a_Param.wear_ticket_gold_num;
	}

	public void SetExpandCommonClosetData( CAsExpandCommonCloset a_Param )
	{
		// Updates just the two stone counts and the closet size.
		m_PlayerParam.stone_num = a_Param.stone_num;
		m_PlayerParam.free_stone_num = a_Param.free_stone_num;
		m_PlayerParam.max_common_closet = a_Param.max_common_closet;
	}

    /// <summary>
    /// アイテム一覧を受け取る。素材もここで一緒にやっちゃう
    /// </summary>
    /// <param name="a_Param">一覧クラス</param>
	public void SetItemListData( CAsGetItemList a_Param )
	{
		// A null response leaves both the item list and the materials unchanged.
		if( a_Param == null )
		{
			return;
		}
		// The item list is replaced first, then the material list is handed to the costume
		// parameters. This happens even when item_list is null, in which case the old items are
		// kept.
		SetItemListData( a_Param.item_list );
		CMonoSingleton< CParamManager >.Instance.m_CostumeParam.SetMaterialParam( a_Param.material_list );
	}
	public void SetItemListData( CAsItem[] a_Param )
	{
		if( a_Param == null )
		{
			return;
		}
		// Replaces the list wholesale rather than merging into it.
		m_ItemList.Clear();
		foreach( CAsItem Data in a_Param )
		{
			m_ItemList.Add( Data );
		}
	}
	public int GetItemListDataMax()
	{
		return m_ItemList.Count;
	}
	public CAsItem GetItemListData( int a_iIndex )
	{
		// a_iIndex must lie in 0 to GetItemListDataMax() - 1.
		return m_ItemList[a_iIndex];
	}
	public CAsItem GetItemListDataFromMstID( int a_mst_item_id )
	{
		// First entry with the master ID, or null if there is none.
		for( int i=0; i < m_ItemList.Count; i++ )
		{
			if( m_ItemList[i].mst_item_id == a_mst_item_id )
			{
				return m_ItemList[i];
			}
		}
		return null;
	}
	public void SetItemListDataNum( int a_mst_item_id, int a_iNum )
	{
		// Changes only the first entry with this ID; no entry is added if the ID is absent.
		for( int i=0; i < m_ItemList.Count; i++ )
		{
			if( m_ItemList[i].mst_item_id == a_mst_item_id )
			{
				m_ItemList[i].num = a_iNum;
				break;
			}
		}
	}

    /// <summary>
    /// 個数取得
	/// | 0:ゴールドコイン数
	/// | 1:スタースト―ン数
	/// | 2:フリースト―ン数
	/// | 3:どりんくばー数
	/// | 4:衣装チケット(ゴールド)
	/// | 5:アクセチケット
    /// </summary>
    /// <param name="a_mst_item_id">アイテムID</param>
    /// <returns>個数</returns>
	public int GetItemNum( int a_mst_item_id )
	{
		// Only IDs 0, 1 and 2 are read from the status. Every other ID, including 3 to 5, is
		// looked up in the item list and gives 0 if absent.
		if( a_mst_item_id == 0 ) return m_PlayerParam.coin_num;
		if( a_mst_item_id == 1 ) return m_PlayerParam.stone_num;
		if( a_mst_item_id == 2 ) return m_PlayerParam.free_stone_num;

		foreach( CAsItem l_data in m_ItemList )
        {
			if( l_data.mst_item_id == a_mst_item_id )
            {
				return l_data.num;
            }
		}

        return 0;
	}

    /// <summary>
    /// アイテムの名称取得
    /// </summary>
    /// <param name="a_mst_item_id">アイテムID</param>
    /// <returns>指定アイテム名称</returns>
	public string GetItemName( int a_mst_item_id )
	{
		// Gives the name of a held item, or an empty string if the item is not in the list. The
		// first name seen for each ID goes into the shared static cache, and a later name for that
		// ID does not replace it.
		CAsItem data = GetItemListDataFromMstID( a_mst_item_id );
        if (data != null)
        {
            if (!cache.ContainsKey(data.mst_item_id))
            {
                cache[data.mst_item_id] = data.name;
            }
           
            return data.name;
        }
        return string.Empty;
	}

	public void SetManageMentFlag( int a_Flag ){
        m_ManagementFlag = a_Flag;
    }

	public int GetManageMentFlag(){
        return m_ManagementFlag;
    }
	
	//スタミナ回復のデータを受け取る 
	public void SetHealStaminaData( CAsHealStamina a_Param ){
		// The status fields are updated first.
		m_PlayerParam.stone_num = a_Param.stone_num;
		m_PlayerParam.free_stone_num = a_Param.free_stone_num ;
		m_PlayerParam.drink_num = a_Param.drink_num;
		m_PlayerParam.stamina = a_Param.stamina;
		// The same counts are mirrored into item-list entries 1, 2 and 7 through the singleton's
		// player parameters. An entry missing from the list is not created.
		CMonoSingleton< CParamManager >.Instance.m_PlayerParam.SetItemListDataNum(1, a_Param.stone_num );
		CMonoSingleton< CParamManager >.Instance.m_PlayerParam.SetItemListDataNum(2, a_Param.free_stone_num );
		CMonoSingleton< CParamManager >.Instance.m_PlayerParam.SetItemListDataNum(7, a_Param.drink_num );
	}
}
