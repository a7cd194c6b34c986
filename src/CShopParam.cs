/*
 * Keeps shop data: this month's amount object, the item store and stone sale lists, and a stored
 * key string. Purchase responses are not kept here. Their counts are written into the player
 * status that CPlayerParam holds, reached through the CParamManager singleton. Initialize resets
 * all four fields.
 */
using System.Collections.Generic;

//==============================================================
/** 
 * ショップ系のパラメータクラス
*/
public class CShopParam
{
    //==============================================================
    private CAsGetAmountThisMonth m_AmountThisMonthParam = new CAsGetAmountThisMonth();
    private List< CAsGetItemStoreList >	m_ItemStoreListParam = new List< CAsGetItemStoreList >();

    private	List< CAsGetStoneSaleList >	m_StoneSaleListParam = new List< CAsGetStoneSaleList >();

    /// <summary>
    /// Empty until SetPublicKey runs; Initialize empties it again.
    /// </summary>
    private string m_PublicKey = string.Empty; //! 公開鍵

    //==============================================================
    public CShopParam()
    {
    }

    //==============================================================
    public void Initialize()
    {
        m_AmountThisMonthParam = new CAsGetAmountThisMonth();
        m_ItemStoreListParam.Clear();
        m_StoneSaleListParam.Clear();
        m_PublicKey = string.Empty;
    }

    public CAsGetAmountThisMonth GetAmoutThisMonthData()
    {
        return m_AmountThisMonthParam;
    }

    public void SetAmoutThisMonthData( CAsGetAmountThisMonth a_Param )
    {
        m_AmountThisMonthParam = a_Param;
    }

    public void SumAmoutThisMonthData(int addAmountValue)
    {
        // Needs a non-null amount object. Initialize supplies one, but passing null to
        // SetAmoutThisMonthData makes this line throw.
        m_AmountThisMonthParam.amount += addAmountValue;
    }

    public void SetBuyStoneData( CAsBuyStone a_Param )
    {
        // Changes the status object in place. SetPlayerParam then stores that same reference back.
        // Nothing happens if no status is held yet.
        CAsGetNowPlayerStatusAll l_Param = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam();

        if( l_Param != null )
        {
            l_Param.free_stone_num = a_Param.free_stone_num;
            l_Param.stone_num = a_Param.stone_num;

            CMonoSingleton<CParamManager>.Instance.m_PlayerParam.SetPlayerParam( l_Param );
        }
    }

    public void SetBuyItemData( CAsBuyItem a_Param )
    {
        CAsGetNowPlayerStatusAll l_Param = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam();

        if (l_Param != null)
        {
            // Copies eight counts. Unlike SetHealStaminaData, it leaves the item list as it is.
            l_Param.stone_num = a_Param.stone_num;
            l_Param.free_stone_num = a_Param.free_stone_num;
            l_Param.coin_num = a_Param.coin_num;
            l_Param.wear_ticket_gold_num = a_Param.wear_ticket_gold_num;
            l_Param.acce_ticket_num = a_Param.acce_ticket_num;
            l_Param.drink_num = a_Param.drink_num;
            l_Param.max_friend = a_Param.max_friend;
            l_Param.max_common_closet = a_Param.max_common_closet;
            CMonoSingleton<CParamManager>.Instance.m_PlayerParam.SetPlayerParam(l_Param);
        }
    }

	public int GetItemStoreListDataMax()
	{
		return m_ItemStoreListParam.Count;
	}
	public CAsGetItemStoreList GetItemStoreListData( int a_iNum )
	{
		return m_ItemStoreListParam[a_iNum];
	}
    public CAsGetItemStoreList GetItemStoreListData( string a_mst_item_store_id )
    {
        // Searches by store ID. When nothing matches, it falls back to the first store entry, and
        // on an empty list that fallback throws ArgumentOutOfRangeException.
        for( int i = 0; i < GetItemStoreListDataMax(); i++ )
        {
            if( m_ItemStoreListParam[i].mst_item_store_id == a_mst_item_store_id )
            {
                return m_ItemStoreListParam[i];
            }
        }

        return m_ItemStoreListParam[0];
    }
	public void AddItemStoreListData( CAsGetItemStoreList a_Param )
	{
		m_ItemStoreListParam.Add( a_Param );
	}
	public void ResetItemStoreListData()
	{
		m_ItemStoreListParam.Clear();
	}
	public int GetItemBuyListDataMax( string a_mst_item_store_id )
	{
		// Counts the buy entries of the first store with this ID, or returns 0 when no store
		// matches. The matching store's item_buy_list is read without a null check.
		for( int i = 0; i < GetItemStoreListDataMax(); i++ )
		{
			if( m_ItemStoreListParam[i].mst_item_store_id == a_mst_item_store_id )
			{
				return m_ItemStoreListParam[i].item_buy_list.Length;
			}
		}
		return 0;
	}



	public int GetStoneSaleListDataMax()
    {
        return m_StoneSaleListParam.Count;
    }
	public CAsGetStoneSaleList GetStoneSaleListData( int a_iNum )
    {
        // a_iNum must lie in 0 to GetStoneSaleListDataMax() - 1.
        return m_StoneSaleListParam[a_iNum];
    }
	public void AddStoneSaleListData( CAsGetStoneSaleList a_Param )
    {
		m_StoneSaleListParam.Add( a_Param );
    }
	public void ResetStoneSaleListData()
    {
		m_StoneSaleListParam.Clear();
    }

    /// <summary>
    /// 課金処理のハッシュで使用する公開鍵を保存しておくメソッド
    /// </summary>
    /// <param name="a_key">公開鍵</param>
    public void SetPublicKey(string a_key)
    {
        // Stored as given; GetPublicKey returns it unchanged.
        m_PublicKey = a_key;
    }

    /// <summary>
    /// 課金処理のハッシュで使用する公開鍵を取得するメソッド
    /// </summary>
    /// <returns>公開鍵</returns>
    public string GetPublicKey()
    {
        return m_PublicKey;
    }

}
