/*
 * Holds one request object each for the user name change, the comment and the nickname. The
 * setters fill those objects, so they must be called before Request. Request(type) sends the
 * matching object through the network manager, adds it to m_Request and sets m_bRequest.
 * eREQUEST_START sends nothing but still sets the flag.
 */
using UnityEngine;

public class CProfileNetwork : CSceneNetworkBase
{
	private CAsChangeUserNameRequest m_ReqChangeUserName = new CAsChangeUserNameRequest();
	private CSetCommentRequest m_ReqSetComment = new CSetCommentRequest();
	private CSetNicknameRequest m_ReqSetNickname = new CSetNicknameRequest();

	//**************************************************
	//!< @brief 初期化メソッド
	//!< @param なし
	//!< @retval なし
	//**************************************************
	void Start () {
	}
	
	//**************************************************
	//!< @brief 更新メソッド
	//!< @param なし
	//!< @retval なし
	//**************************************************
	void Update () {
		base.Update ();
	}

	//***********************************************
	//!<	@brief	ネットワークリクエスト
	//!<	@param	a_Type リクエストタイプ
	//!<	@retval	なし
	//***********************************************
	public override void Request(int a_Type)
	{
		// While the flag is set, every call is dropped, including one for a different request
		// type.
		if(m_bRequest == true)
		{
			return;
		}

		eREQUEST_TYPE eType = (eREQUEST_TYPE)a_Type;
		switch (eType)
		{
			// Sends nothing, but the flag is still set after the switch.
			case eREQUEST_TYPE.eREQUEST_START:
				break;
			case eREQUEST_TYPE.eREQUEST_CHANGE_NAME:
				CMonoSingleton<CNetworkManager>.Instance.Request (m_ReqChangeUserName, 2);
				m_Request.Add (m_ReqChangeUserName);
				break;
			case eREQUEST_TYPE.eREQUEST_SET_COMMENT:
				CMonoSingleton<CNetworkManager>.Instance.Request (m_ReqSetComment, 2);
				m_Request.Add (m_ReqSetComment);
				break;
			case eREQUEST_TYPE.eREQUEST_SET_NICKNAME:
				CMonoSingleton<CNetworkManager>.Instance.Request (m_ReqSetNickname, 2);
				m_Request.Add (m_ReqSetNickname);
				break;
		}

		m_bRequest = true;
	}

	//***********************************************
	//!<	@brief	ユーザー名をセット
	//!<	@param	a_UserName ユーザー名
	//!<	@retval	なし
	//***********************************************
	public void SetUserName(string a_UserName)
	{
		m_ReqChangeUserName.SetUserName (a_UserName);
	}

	//***********************************************
	//!<	@brief	コメントをセット
	//!<	@param	a_Comment コメント
	//!<	@retval	なし
	//***********************************************
	public void SetComment(string a_Comment)
	{
		m_ReqSetComment.SetComment (a_Comment);
	}
	
	//***********************************************
	//!<	@brief	ニックネームID一文字目をセット
	//!<	@param	a_Nickname ニックネーム
	//!<	@retval	なし
	//***********************************************
	public void SetNicknameIdFirst(string a_Nickname)
	{
		// The first and second nickname parts both go into the same request object sent by
		// eREQUEST_SET_NICKNAME.
		m_ReqSetNickname.SetNicknameIdFirst (a_Nickname);
	}
	
	//***********************************************
	//!<	@brief	ニックネームID二文字目をセット
	//!<	@param	a_Nickname ニックネーム
	//!<	@retval	なし
	//***********************************************
	public void SetNicknameIdSecond(string a_Nickname)
	{
		m_ReqSetNickname.SetNicknameIdSecond (a_Nickname);
	}

	//**************************************************
	//!< @brief リクエストタイプ
	//**************************************************
	public enum eREQUEST_TYPE
	{
		/// <summary>
		/// These values are the int a_Type passed to Request.
		/// </summary>
		eREQUEST_START=0,
		eREQUEST_CHANGE_NAME,
		eREQUEST_SET_COMMENT,
		eREQUEST_SET_NICKNAME,
	};
}
