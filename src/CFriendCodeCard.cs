/*
 * Shows one friend entry in the card list. Setup stores the friend record, fills the name and
 * points labels, and shows the panel that matches the friend's status. It also raises a flag so
 * the next Update starts EnumCardSetting, which waits for the card resource and assigns its
 * texture. Holding the card for a full second, without releasing or dragging, calls CardPressFunc
 * once. The button handlers pass an eBUTTON_TYPE and the record to ButtonFunc. The coroutine is
 * kept in m_Routine so OnEnable can resume a load cut off by deactivation, and Release frees the
 * loaded index.
 */
using UnityEngine;
using System.Collections;

public class CFriendCodeCard : MonoBehaviour
{
	public UITexture	m_CardTex;
	public UnityEngine.GameObject		m_CardNone;

	public UILabel		m_UserName;		// 名前
	public UILabel		m_CodePoint;	// コード交換pt

	public UnityEngine.GameObject	m_FriendBase;		// フレンド中
	public UnityEngine.GameObject	m_ReceiveBase;		// 申請中
	public UnityEngine.GameObject	m_RequestBase;		// 承認待ち

	public UIButton		m_CuteButton;
	public UILabel		m_CuteNum;			// キュート送信可能までの時間

	/// <summary>
	/// Resource index from CCoordinateCardResourceManager.Load; -1 means nothing is held, which is
	/// also what Release checks before freeing.
	/// </summary>
	private int				m_iLoadIndex	= -1;
	/// <summary>
	/// Holds the running EnumCardSetting enumerator until it finishes, so OnEnable can hand the
	/// same enumerator back to StartCoroutine and continue from where it stopped.
	/// </summary>
	private IEnumerator		m_Routine		= null;
	private CAsGetMyFriend	m_FriendData	= null;
	/// <summary>
	/// Set by Setup and consumed by Update, so the coroutine is started from Update rather than
	/// directly inside Setup.
	/// </summary>
	private bool			m_bLoadRequest	= false;
	/// <summary>
	/// Press state shared by OnPress, OnDrag and PressJudge: m_bPress marks a hold in progress,
	/// m_bPressRelease asks PressJudge to abandon it, and m_fPressTime accumulates the held
	/// seconds.
	/// </summary>
	private bool			m_bPress		= false;
	private bool			m_bPressRelease	= false;
	private float			m_fPressTime	= 0f;

	public enum eBUTTON_TYPE
	{
		eCUTE = 0,
		eCUT,
		eCANCEL,
		eACCEPT,
		eREJECT,
		eMAX
	}

	//ボタンコールバック用
	public delegate void onButtonFunc(eBUTTON_TYPE a_eType, CAsGetMyFriend a_Friend);
	//好感度アップ用プッシュコールバック
	public delegate void onCardPressFunc(CAsGetMyFriend a_Friend);
	public onButtonFunc			ButtonFunc;
	public onCardPressFunc		CardPressFunc;
	
	// Use this for initialization
	void Start () {
	}

	void OnEnable()
	{
		// m_Routine is null once the load has completed, so a finished card is not loaded again on
		// re-enable.
		if(m_Routine != null){
			StartCoroutine(m_Routine);
		}
	}

	//--------------------------------------------
	/*
	 * @param	なし
	 * @brief	プレス
	 * @return	なし
	 */
	//--------------------------------------------
	void OnPress( bool isDown ){
		// A new press clears any pending release flag so the hold timer can start from this press.
		if(isDown){
			m_bPress		= true;
			m_bPressRelease	= false;
		}else{
			m_bPressRelease	= true;
		}
	}

	//--------------------------------------------
	/*
	 * @param	なし
	 * @brief	ドラッグした
	 * @return	なし
	 */
	//--------------------------------------------
	void OnDrag()
	{
		// Dragging counts as letting go, so scrolling the list never triggers the long-press
		// callback.
		m_bPressRelease = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(m_bLoadRequest == true){
			m_Routine = EnumCardSetting(m_FriendData);
			StartCoroutine(m_Routine);
			m_bLoadRequest = false;
		}

		PressJudge();
	}

	//--------------------------------------------
	/*
	 * @param	なし
	 * @biref	押した判定
	 * @return	なし
	 */
	//--------------------------------------------
	void PressJudge()
	{
		// With no active press the timer and release flag are held at zero every frame.
		if(m_bPress == false)
		{
			m_bPressRelease	= false;
			m_fPressTime = 0.0f;
			return;
		}

		// A release or drag before one second cancels the hold without calling back.
		if(m_bPressRelease == true)
		{
			m_bPress		= false;
			m_bPressRelease	= false;
			m_fPressTime	= 0.0f;
			return;
		}

		// Example: at 60 frames per second deltaTime is about 0.0167, so roughly 60 held frames
		// bring m_fPressTime to 1.0 and the callback runs.
		m_fPressTime += Time.deltaTime;

		if(m_fPressTime < 1.0f){
			return;
		}

		if(CardPressFunc != null) {
			CardPressFunc(m_FriendData);
		}

		// State is reset after firing, so a continuous hold calls CardPressFunc only once; a
		// second call needs a new press.
		m_bPress = false;
		m_bPressRelease	= false;
		m_fPressTime = 0.0f;
	}

	//--------------------------------------------
	/*
	 * @param	なし
	 * @brief	初期化
	 * @return	なし
	 */
	//--------------------------------------------
	public void Setup(CAsGetMyFriend a_Friend)
	{
		// Assigned before SetParam, which reads the name, passion and id from this field.
		m_FriendData = a_Friend;
		m_bLoadRequest = true;

		//パラメータの適用
		SetParam();
	}

	//--------------------------------------------
	/*
	 * @param	なし
	 * @brief	ボタンコールバック設定
	 * @return	なし
	 */
	//--------------------------------------------
	public void SetFunc(onButtonFunc a_ButtonFunc = null, onCardPressFunc a_CardPressFunc = null)
	{
		ButtonFunc = a_ButtonFunc;
		CardPressFunc = a_CardPressFunc;
	}

	//--------------------------------------------
	/*
	 * @param	なし
	 * @brief	パラメータの適用
	 * @return	なし
	 */
	//--------------------------------------------
	void SetParam()
	{
		//ボタン状態の適用
		CAsFriendStatus	status_data = CMonoSingleton<CParamManager>.Instance.m_FriendParam.GetFriendStatusData(m_FriendData.id);
		
		m_UserName.text		= m_FriendData.name;
		m_CodePoint.text	= m_FriendData.passion.ToString() + " pt";

		// All three panels are turned off first so only the one chosen below can be visible;
		// eFRIEND, or any other status value, leaves all of them hidden.
		DisableButton();
		switch(status_data.status)
		{
			//まだ申請していない
			case (int)CFriendParam.eFRIEND_STATUS.eNONE		:{
				m_RequestBase.SetActive(true);
			}break;
			//すでに申請をうけとっている
			case (int)CFriendParam.eFRIEND_STATUS.eRECEIVE	:{
				m_ReceiveBase.SetActive(true);
			}break;
			//すでにフレンドである
			case (int)CFriendParam.eFRIEND_STATUS.eFRIEND	:{
			}break;
		}
	}

	//--------------------------------------------
	/*
	 * @param	なし
	 * @brief	全てボタン表示をオフ
	 * @return	なし
	 */
	//--------------------------------------------
	void DisableButton()
	{
		m_FriendBase.SetActive(false);
		m_ReceiveBase.SetActive(false);
		m_RequestBase.SetActive(false);
	}

	//--------------------------------------------
	/*
	 * @param	なし
	 * @brief	今日もらったキュートの数取得
	 * @return	string		文字列
	 */
	//--------------------------------------------
	string GetCuteNumText()
	{
		string ret_text = string.Empty;

		// Counts above 999 are capped for display: 1000 gives "999+", 999 gives "999".
		if(m_FriendData.cute_num > 999){
			ret_text = "999+";
		}else{
			ret_text = m_FriendData.cute_num.ToString();
		}

		return ret_text;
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
		// Freeing only when the index is set makes repeated calls harmless, because the first call
		// resets it to -1.
		if(m_iLoadIndex != -1){
			CMonoSingleton<CCoordinateCardResourceManager>.Instance.Release(m_iLoadIndex);
			m_iLoadIndex = -1;
		}
	}

	//--------------------------------------------
	/*
	 * @param	なし
	 * @brief	キュートボタン
	 * @return	なし
	 */
	//--------------------------------------------
	public void onCuteButton()
	{
		onButtonFuncCommon(eBUTTON_TYPE.eCUTE);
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
		onButtonFuncCommon(eBUTTON_TYPE.eCUT);
	}

	//--------------------------------------------
	/*
	 * @param	なし
	 * @brief	キャンセルボタン
	 * @return	なし
	 */
	//--------------------------------------------
	public void onCancelButton()
	{
		onButtonFuncCommon(eBUTTON_TYPE.eCANCEL);
	}

	//--------------------------------------------
	/*
	 * @param	なし
	 * @brief	承認ボタン
	 * @return	なし
	 */
	//--------------------------------------------
	public void onAcceptButton()
	{
		onButtonFuncCommon(eBUTTON_TYPE.eACCEPT);
	}

	//--------------------------------------------
	/*
	 * @param	なし
	 * @brief	拒否ボタン
	 * @return	なし
	 */
	//--------------------------------------------
	public void onRejectButton()
	{
		onButtonFuncCommon(eBUTTON_TYPE.eREJECT);
	}

	//--------------------------------------------
	/*
	 * @param	eBUTTON_TYPE	ボタンの種類
	 * @brief	ボタンの処理
	 * @return	なし
	 */
	//--------------------------------------------
	void onButtonFuncCommon(eBUTTON_TYPE a_eType)
	{
		// With no callback registered, the button press is ignored.
		if(ButtonFunc != null)
		{
			ButtonFunc(a_eType,m_FriendData);
		}
	}

	//--------------------------------------------
	/*
	 * @param	なし
	 * @brief	フレンドデータを取得
	 * @return	CAsGetMyFriend
	 */
	//--------------------------------------------
	public CAsGetMyFriend GetMyFriendData()
	{
		return m_FriendData;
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
		//カードを取得してくる
		while(CMonoSingleton<CCoordinateCardResourceManager>.Instance.IsEndSaveURL(a_Friend.id) == false){
			// Polls once per frame until the resource manager reports the card for this id ready
			// to load.
			yield return null;
		}

		m_iLoadIndex = CMonoSingleton<CCoordinateCardResourceManager>.Instance.Load(a_Friend.id,CCoordinateCardResourceManager.eDATA_TYPE.eWEBP);

		// A -1 index means no card is available: the texture is cleared and the placeholder
		// object, if assigned, is shown.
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
				// The texture is read only after isLoadEnd is true for this index.
				yield return null;
			}

			//テクスチャ設定
			m_CardTex.mainTexture = CMonoSingleton<CCoordinateCardResourceManager>.Instance.GetTexture(m_iLoadIndex);

			if(m_CardNone != null){
				m_CardNone.SetActive(false);
			}
		}

		// Clearing the reference marks the load as done, so OnEnable will not start it again.
		m_Routine = null;
	}
}
