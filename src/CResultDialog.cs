using UnityEngine;

/// <summary>
/// リザルトの衣装移動ダイアログ: クローゼットがいっぱいで衣装を受け取れなかったとき、
/// プレゼントボックスへ送る・売る・クローゼットを広げて受け取る、のどれかを選んで通信する
/// </summary>
public class CResultDialog : CWindowBase
{
	private enum eSTATE
	{
		eNONE,			// 未開始
		eSELECT,		// 選択待ち
		eREQUEST_WAIT,	// 通信待ち
		eEND,			// 終了
	}

	/// <summary>
	/// リザルトの通信 (CResultMain が設定する)
	/// </summary>
	[HideInInspector] public CResultNetwork m_Network;

	private eSTATE m_State = eSTATE.eNONE;

	/// <summary>
	/// 選ばれたリクエスト
	/// </summary>
	private CResultNetwork.eREQUEST_TYPE m_SelectRequest;

	public CResultNetwork.eREQUEST_TYPE SelectRequest { get { return m_SelectRequest; } }

	/// <summary>
	/// ダイアログを出して選択を待つ
	/// </summary>
	public void StartDialog()
	{
		gameObject.SetActive( true );
		PlayAnimation( true );
		m_State = eSTATE.eSELECT;
	}

	/// <summary>
	/// プレゼントボックスへ送るボタン
	/// </summary>
	public void OnPresentBoxButton()
	{
		Select( CResultNetwork.eREQUEST_TYPE.eREQUEST_TO_PRESENTBOX );
	}

	/// <summary>
	/// 売るボタン
	/// </summary>
	public void OnSellButton()
	{
		Select( CResultNetwork.eREQUEST_TYPE.eREQUEST_TO_SELL );
	}

	/// <summary>
	/// クローゼットを広げるボタン
	/// </summary>
	public void OnExpandButton()
	{
		Select( CResultNetwork.eREQUEST_TYPE.eREQUEST_TO_EXPAND );
	}

	/// <summary>
	/// 選択待ちのときだけ受け付ける
	/// </summary>
	private void Select( CResultNetwork.eREQUEST_TYPE a_Type )
	{
		if( m_State != eSTATE.eSELECT )
		{
			return;
		}
		m_SelectRequest = a_Type;
		m_Network.Request( (int)a_Type );
		m_State = eSTATE.eREQUEST_WAIT;
	}

	private void LateUpdate()
	{
		if( m_State == eSTATE.eREQUEST_WAIT && !m_Network.isRequest() )
		{
			PlayAnimation( false );
			m_State = eSTATE.eEND;
		}
	}

	/// <summary>
	/// 選んだ通信が終わったら true
	/// </summary>
	public bool IsEnd()
	{
		return m_State == eSTATE.eEND;
	}
}
