using UnityEngine;

/// <summary>
/// Search result window: shows the friend found or an error message, and plays in/out animations.
/// </summary>
public class CFriendSearchResult : MonoBehaviour
{
	public enum eMODE
	{
		eRESULT	=	0,	//result
		eERROR,			//error
		eMAX
	};

	//アニメ
	public Animator		m_Anim;
	private bool			m_bInit	= false;
	private bool			m_bDisp	= false;


	public GameObject		m_ResSuccess;		// そのIDはあるよ
	public GameObject		m_ResFailure;		// そんなIDはないよ
	public CFriendCard		m_FrindInfo;		// フレンドの情報
	public UILabel			m_ErrorMessage;		// エラーのメッセージ

	//ボタンコールバック用
	public delegate void onDecide();
	public onDecide DecideFunc;

	
	//アニメーション再生中のコールバック用
	public delegate void onAnimPlay(bool a_bIn);
	public onAnimPlay	AnimPlayFunc;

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
	public void Setup(onDecide a_DecideFunc = null,onAnimPlay a_AnimPlayFunc = null)
	{
		DecideFunc = a_DecideFunc;
		AnimPlayFunc = a_AnimPlayFunc;
	}

	//--------------------------------------------
	/*
	 * @param	なし
	 * @brief	サーバーから送られてきたモードを適用する
	 * @return	なし
	 */
	//--------------------------------------------
	public void SetMode(eMODE a_eMode,CAsGetMyFriend a_Friend,string a_Message = null)
	{
		switch(a_eMode)
		{
		case eMODE.eRESULT:{
				m_ResSuccess.SetActive(true);
				m_ResFailure.SetActive(false);

				// Only the success branch reads a_Friend; on an error it may be null.
				m_FrindInfo.SetNow(a_Friend);
			}break;
		case eMODE.eERROR	:{
				m_ResSuccess.SetActive(false);
				m_ResFailure.SetActive(true);
				// Only the error branch reads a_Message.
				m_ErrorMessage.text = a_Message;
			}break;
		default:break;
		}
	}

	//--------------------------------------------
	/*
	 * @param	なし
	 * @brief	終了処理
	 * @return	なし
	 */
	//--------------------------------------------
	public void Release()
	{
	}

	//--------------------------------------------
	/*
	 * @param	bool	アニメーションインかアウトか
	 * @brief	アニメーションプレイ
	 * @return	なし
	 */
	//--------------------------------------------
	public void PlayAnimation(bool a_bIn)
	{
		if(m_bDisp == a_bIn){ return;}

		if(a_bIn == true)
		{
			m_Anim.Play("FriendSearchResultIn",0,0.0f);
		}else{
			m_Anim.Play("FriendSearchResultOut",0,0.0f);
		}
		
		// Callers are told of the direction change when the clip starts, not when it ends.
		if(AnimPlayFunc != null) {
			AnimPlayFunc(a_bIn);
		}

		m_bDisp = a_bIn;
		m_bInit = true;
	}

	//--------------------------------------------
	/*
	 * @param	なし
	 * @brief	アニメーション再生が終了しているか
	 * @return	再生中ならfalse
	 */
	//--------------------------------------------
	public bool IsPlayingAnimation()
	{
		//初期化がまだならアニメーションしてないことにする
		if(m_bInit == false){ return true;}

		bool ret = false;
		// True when the current clip has run to its end, matching the CFriendCodeCardInfo version.
		if(m_Anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f){
			ret = true;
		}
		return ret;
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
			DecideFunc();
		}
	}

	//--------------------------------------------
	/*
	 * @param	なし
	 * @brief	おわる
	 * @return	なし
	 */
	//--------------------------------------------
	public void onCancelButton()
	{
		PlayAnimation(false);
		// Closing the window turns the back button back on.
		CMonoSingleton<CParamManager>.Instance.m_LocalParam.BackButtonStop = false;
	}
}
