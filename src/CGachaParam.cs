/*
 * Keeps gacha screen state: the gacha list, item counts before and after the latest server reply,
 * the player's selection and the last draw's results. Every Set...Param call routes the reply
 * through SetGachaItem, and draws also go through SetEject, so the previous counts and the
 * wear-only array follow each reply. Initialize restores each field to its starting value.
 */
using UnityEngine;

//==============================================================
/**
 * ガチャパラメータクラス
 * ガチャ一覧、選択中のガチャ、引いた結果を持ちます
*/
public class CGachaParam
{
	//==============================================================
	public CAsGacha[]			m_GachaListArray		= null;							// ガチャ一覧
	public CAsGachaItem			m_GachaItem				= new CAsGachaItem();			// 所持数など(最新)
	/// <summary>
	/// Holds whatever m_GachaItem was just before the latest SetGachaItem call.
	/// </summary>
	public CAsGachaItem			m_PreGachaItem			= new CAsGachaItem();			// 所持数など(引く前)
	public bool					m_bBonus				= false;						// ボーナス中
	public int					m_SelectGachaId			= 0;							// 選択中のガチャID
	public int					m_SelectShotType		= 0;							// 選択中の回数種別
	public int					m_SelectUseTicketID		= 0;							// 使うチケットID
	public CGachaWait.eUSE_TYPE	m_SelectUseType			= CGachaWait.eUSE_TYPE.eST_STONE;	// 使うもの
	public CAsGachaEject[]		m_EjectListArray		= new CAsGachaEject[0];			// 引いた結果
	public CAsGachaWearEject[]	m_EjectWearListArray	= new CAsGachaWearEject[0];		// 引いた結果のうち服
	public bool					m_StoneCrumbFlag		= false;						// 欠片を得たか

	//==============================================================
	/// <summary>
	/// 初期化
	/// </summary>
	public void Initialize()
	{
		m_GachaListArray = null;
		m_GachaItem = new CAsGachaItem();
		m_PreGachaItem = new CAsGachaItem();
		m_bBonus = false;
		m_SelectGachaId = 0;
		m_SelectShotType = 0;
		m_SelectUseTicketID = 0;
		m_SelectUseType = CGachaWait.eUSE_TYPE.eST_STONE;
		m_EjectListArray = new CAsGachaEject[0];
		m_EjectWearListArray = new CAsGachaWearEject[0];
		m_StoneCrumbFlag = false;
	}

	/// <summary>
	/// ガチャ一覧の反映
	/// </summary>
	public void SetGachaListParam( CAsGetGachaList a_List )
	{
		m_GachaListArray = a_List.gacha_list;
		SetGachaItem( a_List.gacha_item );
		// Any nonzero bonus value counts as true.
		m_bBonus = ( a_List.bonus != 0 );
	}

	/// <summary>
	/// 1回引いた結果の反映
	/// </summary>
	public void SetOnceGacharuParam( CAsGacharu a_Result )
	{
		// A single draw is wrapped in a one-element array so one-shot and eleven-shot results are
		// stored the same way.
		SetEject( new CAsGachaEject[] { a_Result.gacha_eject } );
		SetGachaItem( a_Result.gacha_item );
		m_StoneCrumbFlag = ( a_Result.stone_crumb_flag != 0 );
	}

	/// <summary>
	/// 11回引いた結果の反映
	/// </summary>
	public void SetElevenGacharuParam( CAsElevenShotGacha a_Result )
	{
		SetEject( a_Result.gacha_eject_list );
		SetGachaItem( a_Result.gacha_item );
		m_StoneCrumbFlag = ( a_Result.stone_crumb_flag != 0 );
	}

	/// <summary>
	/// ガチャIDで一覧から取得(無ければ null)
	/// </summary>
	public CAsGacha GetGachaInfo( int a_GachaID )
	{
		if ( m_GachaListArray == null ) {
			return null;
		}
		// The first gacha with a matching mst_gacha_id is returned; a list not yet set gives null.
		foreach ( CAsGacha gacha in m_GachaListArray ) {
			if ( gacha.mst_gacha_id == a_GachaID ) {
				return gacha;
			}
		}
		return null;
	}

	/// <summary>
	/// ガチャのチケットをチケットIDで取得(無ければ null)
	/// </summary>
	public CAsGachaTicket GetGachaTicketInfo( int a_GachaID, int a_TicketID )
	{
		CAsGacha gacha = GetGachaInfo( a_GachaID );
		if ( gacha == null || gacha.gacha_ticket_list == null ) {
			return null;
		}
		foreach ( CAsGachaTicket ticket in gacha.gacha_ticket_list ) {
			if ( ticket.usr_ticket_id == a_TicketID ) {
				return ticket;
			}
		}
		return null;
	}

	//==============================================================
	private void SetGachaItem( CAsGachaItem a_Item )
	{
		// The current counts move to previous even when the reply carries none; with a null
		// gacha_item both fields then refer to the same object.
		m_PreGachaItem = m_GachaItem;
		if ( a_Item != null ) {
			m_GachaItem = a_Item;
		}
	}

	private void SetEject( CAsGachaEject[] a_Ejects )
	{
		// A null result list becomes an empty array, so m_EjectListArray is never null after a
		// draw.
		m_EjectListArray = ( a_Ejects != null ) ? a_Ejects : new CAsGachaEject[0];
		System.Collections.Generic.List<CAsGachaWearEject> wears = new System.Collections.Generic.List<CAsGachaWearEject>();
		foreach ( CAsGachaEject eject in m_EjectListArray ) {
			// Wear results are picked by runtime type, so m_EjectWearListArray holds those same
			// objects in their original order, leaving out the rest.
			if ( eject is CAsGachaWearEject ) {
				wears.Add( (CAsGachaWearEject)eject );
			}
		}
		m_EjectWearListArray = wears.ToArray();
	}
}
