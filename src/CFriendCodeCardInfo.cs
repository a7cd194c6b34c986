/*
 * Shows the detail panel for one friend. Setup stores the record, shows or hides the cut button
 * from a_bFriend, and raises a load flag. The next Update stops any running load and starts
 * EnumCardSetting. That routine requests the nickname table, waits for it to load, fills every
 * label and the six wear slots through SetParam, then waits for the card texture and shows it.
 * PlayAnimation and IsPlayingAnimation drive the Animator's in and out states. Release frees the
 * nickname table and the loaded card index.
 */
using UnityEngine;
using System.Collections;

public class CFriendCodeCardInfo : MonoBehaviour
{
	//アニメ
	public Animator		m_Anim;
	/// <summary>
	/// Stays false until the first PlayAnimation call; before that IsPlayingAnimation returns true.
	/// </summary>
	private bool			m_bInit	= false;
	/// <summary>
	/// Last direction played, true for in and false for out; PlayAnimation compares against it to
	/// skip replays.
	/// </summary>
	private bool			m_bDisp	= false;


	public UITexture	m_CardTex;
	public GameObject	m_CardNone;		// カードなし

	public UILabel		m_NickName;		// 呼び名
	public UILabel		m_UserName;		// ユーザー名
	public UILabel		m_UserLevel;	// ユーザーレベル
	public UILabel		m_Comment;		// コメント
	public UILabel		m_CodePoint;	// コード交換pt
	public UILabel		m_CutePoint;	// キュートポイント
	public UILabel		m_SkillName;	// スキルのなまえ

	/// <summary>
	/// One clothing slot's label and genre icon, serializable so the six slots below can be
	/// assigned in the inspector.
	/// </summary>
	[System.Serializable]
	public class CWearObject
	{
		public UILabel	m_WearName;		// 服の名前
		public UISprite	m_GenreIcon;	// ジャンルのアイコン
	}
	public CWearObject	m_WearTops		= null;	//トップス
	public CWearObject	m_WearBottoms	= null;	//ボトムス
	public CWearObject	m_WearAcce1		= null;	//アクセ1
	public CWearObject	m_WearAcce2		= null;	//アクセ2
	public CWearObject	m_WearAcce3		= null;	//アクセ3
	public CWearObject	m_WearAcce4		= null;	//アクセ4

	public GameObject	m_CutButton;

	/// <summary>
	/// Resource index returned by Load, or -1 when none is held; freed and reset by Release.
	/// </summary>
	private int				m_iLoadIndex	= -1;
	private IEnumerator		m_Routine		= null;
	private CAsGetMyFriend	m_FriendData	= null;
	/// <summary>
	/// Set by Setup and consumed in Update, so a repeated Setup call restarts the load with the
	/// newest record.
	/// </summary>
	private bool			m_bLoadRequest	= false;

	//ボタンコールバック用
	public delegate void onCutButtonFunc(CAsGetMyFriend a_Friend);
	public onCutButtonFunc		CutButtonFunc;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(m_bLoadRequest == true){
			// Stopping the previous routine keeps an older load from finishing later and
			// overwriting the texture and index for the new friend.
			if(m_Routine != null){
				StopCoroutine(m_Routine);
			}
			m_Routine = EnumCardSetting(m_FriendData);
			StartCoroutine(m_Routine);
			m_bLoadRequest = false;
		}
	}

	//--------------------------------------------
	/*
	 * @param	なし
	 * @brief	初期化
	 * @return	なし
	 */
	//--------------------------------------------
	public void Setup(CAsGetMyFriend a_Friend,bool a_bFriend)
	{
		m_FriendData = a_Friend;
		m_bLoadRequest = true;
		
		// The cut button is shown only when the caller passes true.
		m_CutButton.SetActive(a_bFriend);
	}

	//--------------------------------------------
	/*
	 * @param	なし
	 * @brief	ボタンコールバック設定
	 * @return	なし
	 */
	//--------------------------------------------
	public void SetFunc(onCutButtonFunc a_CutButtonFunc)
	{
		CutButtonFunc = a_CutButtonFunc;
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
		// The nickname table loaded by EnumCardSetting is released here along with the card
		// resource.
		CMonoSingleton<CTableManager>.Instance.ReleaseTable(CTableManager.eTABLE_TYPE.eMST_NICKNAME,false);

		if(m_iLoadIndex != -1){
			CMonoSingleton<CCoordinateCardResourceManager>.Instance.Release(m_iLoadIndex);
			m_iLoadIndex = -1;
		}
	}

	//--------------------------------------------
	/*
	 * @param	なし
	 * @brief	ルーチン
	 * @return	なし
	 */
	//--------------------------------------------
	private IEnumerator EnumCardSetting(CAsGetMyFriend a_Friend)
	{
		//テーブル読み込み開始
		CMonoSingleton<CTableManager>.Instance.LoadRequest(CTableManager.eTABLE_TYPE.eMST_NICKNAME);
		// One frame passes after LoadRequest before isLoad is first polled.
		yield return null;

		//テーブルが読み込まれるまでまつ
		while(CMonoSingleton<CTableManager>.Instance.isLoad() == true){
			// Waits while the table manager still reports loading.
			yield return null;
		}

		//UIへパラメータ適用
		SetParam();

		//カードを取得してくる
		while(CMonoSingleton<CCoordinateCardResourceManager>.Instance.IsEndSaveURL(a_Friend.id) == false){
			yield return null;
		}

		// Same card lookup as the list card: -1 shows the placeholder, any other index waits for
		// isLoadEnd and then takes the texture.
		m_iLoadIndex = CMonoSingleton<CCoordinateCardResourceManager>.Instance.Load(a_Friend.id,CCoordinateCardResourceManager.eDATA_TYPE.eWEBP);

		if(m_iLoadIndex == -1)
		{
			//テクスチャ設定
			m_CardTex.mainTexture = null;

			if(m_CardNone != null){
				m_CardNone.SetActive(true);
			}
		}else{
			//読み込み終了を待つ
			while(CMonoSingleton<CCoordinateCardResourceManager>.Instance.isLoadEnd(m_iLoadIndex) == false){
				yield return null;
			}

			//テクスチャ設定
			m_CardTex.mainTexture = CMonoSingleton<CCoordinateCardResourceManager>.Instance.GetTexture(m_iLoadIndex);

			if(m_CardNone != null){
				m_CardNone.SetActive(false);
			}
		}

		m_Routine = null;
	}

	//--------------------------------------------
	/*
	 * @param	なし
	 * @brief	パラメータ適用
	 * @return	なし
	 */
	//--------------------------------------------
	void SetParam()
	{
		CMstNickName	nickname_table = CMonoSingleton<CTableManager>.Instance.m_MstNickName;

		// The displayed nickname is the first-part and last-part lookups joined with no separator.
		m_NickName.text		= nickname_table.GetNickName(m_FriendData.nickname_id_first) + nickname_table.GetNickName(m_FriendData.nickname_id_last);
		m_UserName.text		= m_FriendData.name;
		m_UserLevel.text	= m_FriendData.level.ToString();
		m_Comment.text		= m_FriendData.comment;
		// The code exchange label shows passion and the cute point label shows charisma, as plain
		// numbers without a unit.
		m_CodePoint.text	= m_FriendData.passion.ToString();
		m_CutePoint.text	= m_FriendData.charisma.ToString();
		// The skill label is the master skill name, then " Lv ", then the level; a level of 3
		// gives the name followed by " Lv 3".
		m_SkillName.text	= CMonoSingleton<CTableManager>.Instance.m_MstSkill.GetMstSkillName(m_FriendData.sp_skill_id) + " Lv " + m_FriendData.sp_skill_level;

		SetWearParam(m_WearTops,	m_FriendData.mst_wear_id_upper);
		SetWearParam(m_WearBottoms,	m_FriendData.mst_wear_id_lower);
		SetWearParam(m_WearAcce1,	m_FriendData.mst_wear_id_accessory1);
		SetWearParam(m_WearAcce2,	m_FriendData.mst_wear_id_accessory2);
		SetWearParam(m_WearAcce3,	m_FriendData.mst_wear_id_accessory3);
		SetWearParam(m_WearAcce4,	m_FriendData.mst_wear_id_accessory4);
	}

	//--------------------------------------------
	/*
	 * @param	なし
	 * @brief	wearのパラメータ設定
	 * @return	なし
	 */
	//--------------------------------------------
	void SetWearParam(CWearObject a_Wear,int a_mst_wear_id)
	{
		// Id 0 marks an empty slot: it gets fixed text and a blank sprite, and no wear table
		// lookup is done.
		if(a_mst_wear_id == 0)
		{
			a_Wear.m_WearName.text		= "なし";
			a_Wear.m_GenreIcon.spriteName	= string.Empty;
			return;
		}
		CMstWear	wear_table	=	CMonoSingleton<CTableManager>.Instance.m_MstWear;
		CMstWear.CMstWearData	wear_data = wear_table.GetMstWearData(a_mst_wear_id);

		a_Wear.m_WearName.text		= wear_data.name;
		// The sprite name is the fixed prefix with the genre id appended; genre 2 gives
		// "tex_07common_att02".
		a_Wear.m_GenreIcon.spriteName	= "tex_07common_att0" + wear_data.mst_genre_id;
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
		// Asking for the direction already shown does nothing, so the state is not restarted.
		if(m_bDisp == a_bIn){ return;}

		if(a_bIn == true)
		{
			// Layer 0 with normalized time 0 makes the chosen state play from its start even if it
			// was already running.
			m_Anim.Play("FriendSearchResultIn",0,0.0f);
		}else{
			m_Anim.Play("FriendSearchResultOut",0,0.0f);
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
		// Returns true once the current state on layer 0 has reached or passed its end, so true
		// means the animation has finished.
		if(m_Anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f){
			ret = true;
		}
		return ret;
		
	}

	//--------------------------------------------
	/*
	 * @param	なし
	 * @brief	カットボタン
	 * @return	なし
	 */
	//--------------------------------------------
	public void onCutButton()
	{
		if(CutButtonFunc != null) {
			CutButtonFunc(m_FriendData);
		}
	}

	//--------------------------------------------
	/*
	 * @param	なし
	 * @brief	フレンドページへ
	 * @return	なし
	 */
	//--------------------------------------------
	public void onCancelButton()
	{
		PlayAnimation(false);
		// Closing the panel plays the out animation and clears BackButtonStop in the shared local
		// parameters.
		CMonoSingleton<CParamManager>.Instance.m_LocalParam.BackButtonStop = false;
	}
}
