using UnityEngine;

/// <summary>
/// Search window: shows the player's own ID, holds the ID typed in and can copy the own ID to the
/// clipboard.
/// </summary>
public class CFriendSearch : CWindowBaseExtension
{
	public UILabel		m_PlayerID;			// プレイヤーID
	
	public UILabel		m_SearchID;			// 入力フレンドID
	public string		m_SearchIDDefault;	// 入力フレンドIDのデフォルト

	//ボタンコールバック用
	public delegate void onDecide();
	public onDecide DecideFunc;

	//ボタンコールバック用
	public delegate void onInputID();
	public onInputID InputIDFunc;

	private ClipboardObject		m_ClipObject			= null;
	/// <summary>
	/// The raw ID typed in; the label may be showing the default text instead.
	/// </summary>
	private string				m_SearchIDText			=	string.Empty;


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	//--------------------------------------------
	/*
	 * @param	なし
	 * @brief	初期化
	 * @return	なし
	 */
	//--------------------------------------------
	public void Setup(onDecide a_DecideFunc = null,onInputID a_InputID = null)
	{
		DecideFunc = a_DecideFunc;
		InputIDFunc = a_InputID;

		// The comma-formatted ID is for display only; onCopyID copies the unformatted PlayerID.
		m_PlayerID.text		=	CMonoSingleton<CParamManager>.Instance.m_LoginParam.GetPlayerIDToCommaConv();
	}

	//--------------------------------------------
	/*
	 * @param	なし
	 * @brief	あいてのIDを設定
	 * @return	なし
	 */
	//--------------------------------------------
	public void SetSearchID(string a_SearchID)
	{
		m_SearchIDText = a_SearchID;
		// An empty ID shows the default prompt, while GetSearchID still returns the empty string.
		if(m_SearchIDText == string.Empty)
		{
			m_SearchID.text = m_SearchIDDefault;
			return;
		}

		m_SearchID.text = a_SearchID;
	}

	//--------------------------------------------
	/*
	 * @param	なし
	 * @brief	相手のIDを取得
	 * @return	相手のID
	 */
	//--------------------------------------------
	public string GetSearchID()
	{
		return m_SearchIDText;
	}

	//--------------------------------------------
	/*
	 * @param	なし
	 * @brief	入力ボタンを押した
	 * @return	なし
	 */
	//--------------------------------------------
	public void onInputButton()
	{
		if(InputIDFunc != null)
		{
			// Input is masked before the callback runs, so a second tap is blocked while it is
			// being handled.
			CMonoSingleton<CControlMask>.Instance.SetActive(true);
			InputIDFunc();
		}
	}

	//--------------------------------------------
	/*
	 * @param	なし
	 * @brief	決定ボタンを押した
	 * @return	なし
	 */
	//--------------------------------------------
	public void onDecideButton()
	{
		if(DecideFunc != null){
			CMonoSingleton<CControlMask>.Instance.SetActive(true);
			DecideFunc();
		}
	}

	//--------------------------------------------
	/*
	 * @param	なし
	 * @brief	終了時
	 * @return	なし
	 */
	//--------------------------------------------
	public void onEndButton()
	{
		PlayAnimation(false);
		CMonoSingleton<CParamManager>.Instance.m_LocalParam.BackButtonStop = false;
	}

	//--------------------------------------------
	/*
	 * @param	なし
	 * @brief	フレンドID コピー
	 * @return	なし
	 */
	//--------------------------------------------
	public void onCopyID()
	{
		//ClipBoard操作オブジェクト取得
		if(m_ClipObject == null){
			// Added on first use and reused after that, so only one component is created.
			m_ClipObject = gameObject.AddComponent<ClipboardObject>();
		}

		m_ClipObject.SetText(CMonoSingleton<CParamManager>.Instance.m_LoginParam.PlayerID);
	}
}
