using UnityEngine;

/// <summary>
/// どの画面からでも開けるスタークリスタル購入
/// Open makes its own object with the shop's network and billing, fetches the stone sale list and
/// starts billing; Buy reserves the product with the server and purchases it through the store;
/// Close ends it and calls back the screen that opened it.
/// </summary>
public class CPortableCrystalShop : MonoBehaviour
{
	private enum ePROG
	{
		eSTART = 0,		// 石商品リスト取得
		eBILLING_INIT,	// 課金初期化
		eMAIN,			// 購入待ち
		eBUY,			// 購入
		eCLOSE,			// 終了
	}

	private static CPortableCrystalShop	s_Instance = null;

	private System.Action	m_OnClose = null;
	private CShopNetwork	m_Network = null;
	private CShopBilling	m_Billing = null;
	private ePROG			m_Progress = ePROG.eSTART;
	private int				m_iSubProgress = 0;
	private int				m_iSelectMenu = -1;
	private bool			m_bBought = false;

	/// <summary>
	/// 開く
	/// </summary>
	/// <param name="a_OnClose">ストアを正常に閉じた時のコールバック</param>
	public static CPortableCrystalShop Open( System.Action a_OnClose )
	{
		// 既に開いていたらそのまま
		if( s_Instance != null )
		{
			return s_Instance;
		}
		GameObject obj = new GameObject( "PortableCrystalShop" );
		s_Instance = obj.AddComponent<CPortableCrystalShop>();
		s_Instance.m_Network = obj.AddComponent<CShopNetwork>();
		s_Instance.m_Billing = obj.AddComponent<CShopBilling>();
		s_Instance.m_OnClose = a_OnClose;
		CMonoSingleton<CControlMask>.Instance.SetActive( true );
		return s_Instance;
	}

	/// <summary>
	/// 購入できる状態か
	/// </summary>
	public bool IsReady()
	{
		return m_Progress == ePROG.eMAIN;
	}

	/// <summary>
	/// 最後の購入が完了したか
	/// </summary>
	public bool IsBought()
	{
		return m_bBought;
	}

	/// <summary>
	/// 課金のエラー
	/// </summary>
	public CShopBilling.eERROR GetError()
	{
		return m_Billing.GetError();
	}

	/// <summary>
	/// 購入 (石商品リストの番号)
	/// </summary>
	public void Buy( int a_iSelect )
	{
		if( m_Progress != ePROG.eMAIN )
		{
			return;
		}
		CAsGetStoneSaleList sale = CMonoSingleton<CParamManager>.Instance.m_ShopParam.GetStoneSaleListData( a_iSelect );
		// A buy_limit of 0 means unlimited.
		if( sale.buy_limit > 0 && sale.buy_limit - sale.buy_num <= 0 )
		{
			return;
		}
		m_iSelectMenu = a_iSelect;
		m_bBought = false;
		m_Progress = ePROG.eBUY;
		m_iSubProgress = 0;
	}

	/// <summary>
	/// 閉じる
	/// </summary>
	public void Close()
	{
		m_Progress = ePROG.eCLOSE;
		m_iSubProgress = 0;
	}

	void Update()
	{
		// Nothing advances while a request or a billing call is pending.
		if( m_Network.isRequest() || m_Billing.isWait() )
		{
			return;
		}

		switch( m_Progress )
		{
		case ePROG.eSTART:
			m_Network.Request( (int)CShopNetwork.eREQUEST_TYPE.eREQUEST_BUY_STONE_LIST );
			m_Progress = ePROG.eBILLING_INIT;
			break;

		case ePROG.eBILLING_INIT:
			if( m_iSubProgress == 0 )
			{
				m_Billing.StartInit();
				++m_iSubProgress;
				break;
			}
			CMonoSingleton<CControlMask>.Instance.SetActive( false );
			m_Progress = ePROG.eMAIN;
			m_iSubProgress = 0;
			break;

		case ePROG.eMAIN:
			break;

		case ePROG.eBUY:
			switch( m_iSubProgress )
			{
			case 0:
				// 購入の予約をサーバーに確認
				m_Network.SetMstStoneStoreID( CMonoSingleton<CParamManager>.Instance.m_ShopParam.GetStoneSaleListData( m_iSelectMenu ).mst_stone_store_id );
				m_Network.Request( (int)CShopNetwork.eREQUEST_TYPE.eREQUEST_CHECK_BUY_STONE );
				++m_iSubProgress;
				break;
			case 1:
				// Any status code means the server refused the reservation.
				if( m_Network.GetStatusCodes().Count > 0 )
				{
					m_Progress = ePROG.eMAIN;
					m_iSubProgress = 0;
					break;
				}
				m_Billing.StartPurchase( m_iSelectMenu );
				++m_iSubProgress;
				break;
			case 2:
				m_bBought = ( m_Billing.GetError() == CShopBilling.eERROR.eNONE );
				m_Progress = ePROG.eMAIN;
				m_iSubProgress = 0;
				break;
			}
			break;

		case ePROG.eCLOSE:
			CMonoSingleton<CControlMask>.Instance.SetActive( false );
			s_Instance = null;
			Destroy( gameObject );
			if( m_OnClose != null )
			{
				m_OnClose();
			}
			break;
		}
	}
}
