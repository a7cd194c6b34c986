/*
 * Runs the profile scene. On entry it requests the player's data through CProfileNetwork, builds
 * the two nickname pick lists, fills the name, comment, nickname and player-ID labels from
 * CParamManager, then plays the scene in. Update is a state machine in m_Progress that pauses
 * entirely while m_Network.isRequest() is true, which is how each step after a Request waits for
 * the reply. Buttons either switch m_Progress into the name, comment or nickname edit flow (each a
 * short m_iSubProgress sequence that returns to eUPDATE) or set m_iNextSceneID, which eUPDATE
 * turns into the exit animation and a CSceneManager change.
 */
using UnityEngine;
using System.Collections.Generic;

public class CProfile : CSceneBase {
	/// <summary>
	/// Entry parameter. The defaults give back ID 2 and no backup (-1); m_iBackupSceneID is only
	/// read for the trip to scene 8 in eCHANGE_SCENE.
	/// </summary>
	public class CProfileCreateParam : CCreateSceneParameter{
		public int			m_iBackSceneID;	// 戻るシーン
		public int			m_iBackupSceneID; // m_iBackSceneIDを保存しておく
		
		/// <summary>
		/// When set, eSTART_NETWORK starts a 0.2-second FadeOut once the data has loaded, and
		/// eSTART waits for it to finish.
		/// </summary>
		public bool			m_bOutFade;		// 遷移時にFadeOUTする仕様
		
		public CProfileCreateParam(){
			m_iBackSceneID = 2;
			m_iBackupSceneID = -1;
			m_bOutFade = false;
		}
	}

	[System.Serializable]
	public class CNickNameParam{
		public UILabel	m_DecideName;		// 決定の時の名前
		public UILabel	m_SelectName;		// 選んでいる時の名前
		public GameObject m_Cusror;			// カーソル
		public UIGrid	m_ListGrid;			// グリッド
		public GameObject m_ListBase;		// リストの元
		
		[HideInInspector]
		public List<CAsNickname>	m_HaveList = new List<CAsNickname>();	// 所持リスト
		[HideInInspector]
		public List<GameObject>		m_ListItem = new List<GameObject>();	// リストのアイテム
	}
	
	/// <summary>
	/// The values from eSTART to eCHANGE_SCENE must stay consecutive, because those states advance
	/// with m_Progress++.
	/// </summary>
	private enum ePROG{
		eINIT = 0,		// 初期化
		eSTART_NETWORK,	// 通信
		eSTART,			// 初期演出
		eSTART_WAIT,	// 待機
		eUPDATE,		// 更新中
		eCHANGE_SCENE,	// シーンチェンジ
		eUSERNAME,		// ユーザー名
		eUSERCOMMENT,	// ユーザーコメント
		eNICKNAME,		// ストリートネーム
		eMAX
	}
	
	public CProfileNetwork		m_Network;	// レスポンス
	
	public CWindowBaseExtension m_Main;		// メイン
	public CWindowBaseExtension m_Street;	// ストリートネーム
	
	// 情報
	public UILabel				m_UserName;		// ユーザー名
	public UILabel				m_UserComment;	// 自己紹介
	public UILabel				m_UserID;		// ユーザーID
	// ストリートネーム
	public CNickNameParam		m_NickNameFirst;	// ストリートネーム:左
	public CNickNameParam		m_NickNameSecond;	// ストリートネーム:右
	// 情報
	private int					m_iSelectFirst;	// 選んだ左
	private int					m_iSelectSecond;	// 選んだ右
	// システム
	private ePROG			m_Progress;		// 状態
	/// <summary>
	/// Step counter shared by FuncStartNetwork and the three edit flows; each resets it to 0 when
	/// it returns true.
	/// </summary>
	private int				m_iSubProgress;	// 状態
	/// <summary>
	/// -1 means no exit is requested; any other value makes eUPDATE start leaving.
	/// </summary>
	private int				m_iNextSceneID = -1; // 次のシーン
	
	/// <summary>
	/// When true, the exit skips the out animations and asks CSceneManager for a fading change.
	/// </summary>
	private bool			m_bFadeFlag;	// フェードフラグ
	
	private bool			m_bMain = true;	// メインボタン
	
	void Start() {
		// 値初期化
		m_iSelectFirst = 0;
		m_iSelectSecond = 0;
		m_bMain = true;
		
		// プログレス
		m_Progress = ePROG.eINIT;
		m_iSubProgress = 0;
		m_iNextSceneID = -1;
		
		// プロフィールデータが受け渡しによってくるまで作る
		if( m_CreateParam as CProfileCreateParam == null )
		{
			m_CreateParam = new CProfileCreateParam();
		}
		
		// インプット無くす
		CMonoSingleton<CControlMask>.Instance.SetActive( true );
		
	}
	
	void Update() {
		
		// Progress
		if (m_Network.isRequest()) return;
		
		switch (m_Progress) {
		case ePROG.eINIT:
			m_Progress = ePROG.eSTART_NETWORK;
			break;
			
		// 開始
		case ePROG.eSTART_NETWORK:
			if( FuncStartNetwork() ){
				CProfileCreateParam param = m_CreateParam as CProfileCreateParam;
				
				// 遷移の時に
				if( param.m_bOutFade )
				{
					CMonoSingleton<CFadeManager>.Instance.FadeOut( 0.2f, 0 );
				}
				
				m_Progress = ePROG.eSTART;
			}
			break;
		// 開始
		case ePROG.eSTART:
			// Waits for any fade started in eSTART_NETWORK before playing the scene in.
			if( CMonoSingleton<CFadeManager>.Instance.IsFade() == true )
				break;
			
			// シーンアニメーション
			PlaySceneAnim( true );
			m_Progress++;
			break;
			
		// 開始待ち
		case ePROG.eSTART_WAIT:
			if( IsPlaySceneAnim() == true ){
				// Input is released only after every scene-in animation, m_Street included,
				// reports IsPlayingAnimation true.
				CMonoSingleton<CControlMask>.Instance.SetActive( false );
				m_Progress++;
			}
			break;

		// 更新中
		case ePROG.eUPDATE:
			// With the fade flag set, the out animations are skipped, but eCHANGE_SCENE still
			// checks IsPlaySceneAnim.
			if( m_iNextSceneID != -1 ){
				if( m_bFadeFlag == false )
				{
					// シーンアニメーション
					PlaySceneAnim( false );
					m_Street.PlayAnimation( false );
				}
				m_Progress++;
			}
			break;
		case ePROG.eCHANGE_SCENE:
			if( IsPlaySceneAnim() == true ){
				CSceneBase.CCreateSceneParameter param = null;
				switch( m_iNextSceneID ){
					case 8:
						param = new CIdolSelect.CIdolSelectCreateParam();

						// A backup of -1 marks the first trip from here to scene 8: the idol
						// select gets back ID 15 and keeps this scene's back ID as its backup. For
						// example, entering with back 2 and backup -1 yields back 15 and backup 2.
						// When a backup is already set, it is handed on as the idol select's back
						// ID instead.
						if (( m_CreateParam as CProfileCreateParam ).m_iBackupSceneID == -1){

							(param as CIdolSelect.CIdolSelectCreateParam).m_iBackSceneID = 15;
							( param as CIdolSelect.CIdolSelectCreateParam ).m_iBackupSceneID = ( m_CreateParam as CProfileCreateParam ).m_iBackSceneID;
						}
						else {
							(param as CIdolSelect.CIdolSelectCreateParam).m_iBackSceneID = (m_CreateParam as CProfileCreateParam).m_iBackupSceneID;
						}
						break;
					case 28:
						m_bFadeFlag = true;
						break;
				}
				
				// The two calls differ only in the fade flag; both use a 0.5-second fade time.
				if(!m_bFadeFlag)
                {
					CMonoSingleton<CSceneManager>.Instance.ChangeScene(
						m_iNextSceneID,		// 移行シーンid
						param,		// パラメータ
						false,		// フェードフラグ
						0.5f,			// フェード時間(秒)
						0,				// 固定ループモーションフラグ（非ループ）
						null		);		// 移行シーン中に再生するモーション定義名
                }
                else
                {
                    CMonoSingleton<CSceneManager>.Instance.ChangeScene(
						m_iNextSceneID,		// 移行シーンid
						param,		// パラメータ
						true,		// フェードフラグ
						0.5f,			// フェード時間(秒)
						0,				// 固定ループモーションフラグ（非ループ）
						null		);		// 移行シーン中に再生するモーション定義名
                }
				// Cleared and returned to eUPDATE so the change is requested once.
				m_iNextSceneID = -1;
				m_Progress = ePROG.eUPDATE;
			}
			break;

		case ePROG.eNICKNAME:
			if( FuncNickNameDecide() ){
				m_Progress = ePROG.eUPDATE;
			}
			break;
		case ePROG.eUSERNAME:
			if( FuncUserNameInput() ){
				m_Progress = ePROG.eUPDATE;
			}
			break;
		case ePROG.eUSERCOMMENT:
			if( FuncUserCommentInput() ){
				m_Progress = ePROG.eUPDATE;
			}
			break;
		}
		
	}
	
	// 初期化 - 通信開始
	private bool FuncStartNetwork(){
		// Takes three Update passes: send the start request, then build the lists and labels after
		// the reply, then report done.
		switch( m_iSubProgress ){
			case 0:
				m_Network.Request( (int)CProfileNetwork.eREQUEST_TYPE.eREQUEST_START );
				m_iSubProgress++;
				break;
			case 1:
				// Order matters: SetNickName indexes m_ListItem with positions found in
				// m_HaveList, so both lists must be rebuilt first.
				CreateNickNameList();
				CreateList( m_NickNameFirst );
				CreateList( m_NickNameSecond );
				// 名前更新
				SetUserName();
				SetUserComment();
				// ロード処理
				SetNickName();
				SetUserID();
				m_iSubProgress++;
				break;
			case 2:
				m_iSubProgress = 0;
				return true;
		}
		return false;
	}
	
	// ストリートネームリストを作る
	private void CreateNickNameList(){
		CAsGetNowPlayerStatusAll param = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam();
		m_NickNameFirst.m_HaveList.Clear();
		foreach( CAsNickname nickname in param.nickname_first_list ){
			m_NickNameFirst.m_HaveList.Add( nickname );	
		}
		m_NickNameSecond.m_HaveList.Clear();
		foreach( CAsNickname nickname in param.nickname_last_list ){
			m_NickNameSecond.m_HaveList.Add( nickname );	
		}
	}
	
	// リスト
	private void CreateList( CNickNameParam a_Param ){
		// リストの初期化
		if( a_Param.m_ListItem.Count > 0 ){
			for( int i = 0; i < a_Param.m_ListItem.Count; ++i ){
				a_Param.m_ListItem[i].transform.parent = null;
				a_Param.m_ListItem[i].SetActive( false );
				DestroyImmediate( a_Param.m_ListItem[i] );
			}
			a_Param.m_ListItem.Clear();
		}
		// アイテム一覧を作る
		{
			GameObject obj;
			int iCount = a_Param.m_HaveList.Count;
			for( int i = 0; i < iCount; ++i ){
				obj = Instantiate( a_Param.m_ListBase ) as GameObject;
				obj.SetActive( true );
				obj.transform.parent = a_Param.m_ListGrid.gameObject.transform;
				// ローカルからScaleが初期化されない
				obj.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
				// なぜか再Cloneすると「Clone」が付くようだ
				obj.name = i.ToString();
				
				// データ
				UILabel name = obj.FindDeep("Name", true).GetComponent<UILabel>();
				name.text = a_Param.m_HaveList[i].nickname;
				
				// リストに挿入
				a_Param.m_ListItem.Add( obj );
			}
		}
		
		// リポジションする
		a_Param.m_ListGrid.Reposition();
	}

	// ニックネーム
	private bool FuncUserNameInput(){
		switch( m_iSubProgress ){
			case 0:
				// Opens the keyboard limited to 18 characters and prefilled with the stored name.
				GetComponent<CMobileKeyboard>().Create(18,	// 文字数
					CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam().name,			// 文字列
					false,					// パスワードフラグ
					TouchScreenKeyboardType.Default);
				m_iSubProgress++;
				break;
			case 1:
				// Polled every frame until the keyboard reports it has ended; the typed text is
				// then sent as a name change.
				if( GetComponent<CMobileKeyboard>().isEnd() ){
					string str = GetComponent<CMobileKeyboard>().m_InputStr;
					m_Network.SetUserName( str );
					m_Network.Request( (int)CProfileNetwork.eREQUEST_TYPE.eREQUEST_CHANGE_NAME );
					m_iSubProgress++;
				}
				break;
			case 2:
				// Reached after the request finishes. It undoes what UserNameButtonClick set and
				// refreshes the label and player status from CParamManager.
				CMonoSingleton<CControlMask>.Instance.SetActive( false );
				CMonoSingleton<CParamManager>.Instance.m_LocalParam.BackButtonStop = false;
				// 更新
				SetUserName();
				CMonoSingleton<CPlayerStatus>.Instance.SetNow();
				m_iSubProgress = 0;
				return true;
		}
		return false;
	}
	private bool FuncUserCommentInput(){
		switch( m_iSubProgress ){
			case 0:
				// Same flow as FuncUserNameInput, with a 60-character limit, the stored comment
				// and the comment request.
				GetComponent<CMobileKeyboard>().Create(60,	// 文字数
					CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam().comment,					// 文字列
					false,					// パスワードフラグ
					TouchScreenKeyboardType.Default);
				m_iSubProgress++;
				break;
			case 1:
				if( GetComponent<CMobileKeyboard>().isEnd() ){
					string str = GetComponent<CMobileKeyboard>().m_InputStr;
					m_Network.SetComment( str );
					m_Network.Request( (int)CProfileNetwork.eREQUEST_TYPE.eREQUEST_SET_COMMENT );
					m_iSubProgress++;
				}
				break;
			case 2:
				CMonoSingleton<CControlMask>.Instance.SetActive( false );
				CMonoSingleton<CParamManager>.Instance.m_LocalParam.BackButtonStop = false;
				// 更新
				SetUserComment();
				CMonoSingleton<CPlayerStatus>.Instance.SetNow();
				m_iSubProgress = 0;
				return true;
		}
		return false;
	}
	
	// 決定
	private bool FuncNickNameDecide(){
		switch( m_iSubProgress ){
			case 0:
				// シーンアニメーション
				m_Street.PlayAnimation( false ); 
				m_iSubProgress++;
				break;
			case 1:
				m_Network.SetNicknameIdFirst( m_NickNameFirst.m_HaveList[m_iSelectFirst].usr_nickname_id );
				m_Network.SetNicknameIdSecond( m_NickNameSecond.m_HaveList[m_iSelectSecond].usr_nickname_id );
				m_Network.Request( (int)CProfileNetwork.eREQUEST_TYPE.eREQUEST_SET_NICKNAME );
				m_iSubProgress++;
				break;
			case 2:
				CMonoSingleton<CControlMask>.Instance.SetActive( false );
				// 更新
				SetNickName();
				CMonoSingleton<CPlayerStatus>.Instance.SetNow();
				m_Main.PlayAnimation( true );
				m_bMain = true;
				m_iSubProgress = 0;
				return true;
		}
		return false;
	}
	
	// 画面移行アニメーションを再生
	private void PlaySceneAnim( bool a_bIn ) {
		// Entry also plays the shared menu and status; the back button and m_Main follow a_bIn
		// both ways. m_Street is not played here.
		if( a_bIn == true )
		{
			// 共通メニュー
			CMonoSingleton<CCommonMenu>.Instance.PlayAnimation( a_bIn );
			// ステータス
			CMonoSingleton<CCommonStatus>.Instance.PlayAnimation( a_bIn );
		}
		CMonoSingleton<CBackButtonView>.Instance.PlayViewAnimation( a_bIn );
	
		m_Main.PlayAnimation( a_bIn );
	}
	
	// 画面移行アニメーション終了チェック
	/// <returns><c>true</c>, 再生中, <c>false</c> 再生終了</returns>
	private bool IsPlaySceneAnim() {
		if( CMonoSingleton<CCommonMenu>.Instance.IsPlayingAnimation() == false ) return false;
		if( CMonoSingleton<CCommonStatus>.Instance.IsPlayingAnimation() == false ){ return false; }
		if( CMonoSingleton<CBackButtonView>.Instance.IsPlayingAnimation() == false ){ return false; }
		if( m_Main.IsPlayingAnimation() == false ){ return false; }
		// Unlike the menu scene's check, this also waits on m_Street, which eUPDATE closes on
		// exit.
		if( m_Street.IsPlayingAnimation() == false ){ return false; }
		return true;
	}
	
	
	//=========================================================================
	//
	//	デリゲイト
	//
	//=========================================================================
	
	// ストリートネームクリック
	public void StreetNameButtonClick(){
		// Resets both cursors and selections to the saved nickname, so picks left from a closed
		// window are discarded.
		SetNickName();
		m_Main.PlayAnimation( false );
		m_Street.PlayAnimation( true );
		m_bMain = false;
	}
	public void UserNameButtonClick(){
		CMonoSingleton<CControlMask>.Instance.SetActive( true ); 
		// BackButtonStop stays true until the name flow's last step clears it.
		CMonoSingleton<CParamManager>.Instance.m_LocalParam.BackButtonStop = true; 
		m_Progress = ePROG.eUSERNAME;
	}
	public void UserCommentButtonClick(){
		CMonoSingleton<CControlMask>.Instance.SetActive( true );
		CMonoSingleton<CParamManager>.Instance.m_LocalParam.BackButtonStop = true; 
		m_Progress = ePROG.eUSERCOMMENT;
	}

	// 左押下
	public void StreatNameFirstClick(GameObject a_Obj){
		// 選んでる物をカーソル
		m_iSelectFirst = int.Parse( a_Obj.name );
		m_NickNameFirst.m_SelectName.text = m_NickNameFirst.m_HaveList[m_iSelectFirst].nickname;
		
		m_NickNameFirst.m_Cusror.SetActive( true );
		// The cursor is reparented onto the clicked item and centred on x and y, keeping its own
		// z.
		m_NickNameFirst.m_Cusror.transform.parent = a_Obj.transform;
		Vector3 vec = m_NickNameFirst.m_Cusror.transform.localPosition;
		vec.x = 0.0f;
		vec.y = 0.0f;
		m_NickNameFirst.m_Cusror.transform.localPosition = vec;
	}
	// 右押下
	public void StreatNameSecondClick(GameObject a_Obj){
		// 選んでる物をカーソル
		m_iSelectSecond = int.Parse( a_Obj.name );
		m_NickNameSecond.m_SelectName.text = m_NickNameSecond.m_HaveList[m_iSelectSecond].nickname;
		m_NickNameSecond.m_Cusror.SetActive( true );
		m_NickNameSecond.m_Cusror.transform.parent = a_Obj.transform;
		Vector3 vec = m_NickNameSecond.m_Cusror.transform.localPosition;
		vec.x = 0.0f;
		vec.y = 0.0f;
		m_NickNameSecond.m_Cusror.transform.localPosition = vec;
		
	}
	// 決定処理
	public void DesicionButtonClick(){
		// The nickname is saved in Update's eNICKNAME state, not here.
		CMonoSingleton<CControlMask>.Instance.SetActive( true ); 
		m_Progress = ePROG.eNICKNAME;
	}

	
	// 名前を更新
	private void SetUserName() {
		CAsGetNowPlayerStatusAll param = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam();
		m_UserName.text = param.name;
	}
	private void SetUserComment() {
		CAsGetNowPlayerStatusAll param = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam();
		m_UserComment.text = param.comment;
	}
	// ストリートネームを更新
	private void SetNickName() {
		CAsGetNowPlayerStatusAll param = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam();
		// 一致するID
		for( int i = 0; i < m_NickNameFirst.m_HaveList.Count; ++i ){
			if( m_NickNameFirst.m_HaveList[i].usr_nickname_id == param.usr_nickname_id_first  ){
				StreatNameFirstClick( m_NickNameFirst.m_ListItem[ i ] );
				m_NickNameFirst.m_DecideName.text = m_NickNameFirst.m_HaveList[i].nickname;
				break;
			}
		}
		// 一致するID
		for( int i = 0; i < m_NickNameSecond.m_HaveList.Count; ++i ){
			if( m_NickNameSecond.m_HaveList[i].usr_nickname_id == param.usr_nickname_id_last  ){
				StreatNameSecondClick( m_NickNameSecond.m_ListItem[ i ] );
				m_NickNameSecond.m_DecideName.text = m_NickNameSecond.m_HaveList[i].nickname;
				break;
			}
		}
	}
	private void SetUserID() {
		CLoginParam param = CMonoSingleton<CParamManager>.Instance.m_LoginParam;
		m_UserID.text = "プレイヤーID：" + param.GetPlayerIDToCommaConv();
	}
	
	// 戻るに行く前にフェードが必要か確認
	public bool CheckNextSceneFade(){
		// True for the five listed destination IDs, for which TouchBackButton sets m_bFadeFlag.
		if( m_iNextSceneID == 21	||
			m_iNextSceneID == 5	||
			m_iNextSceneID == 29	||
			m_iNextSceneID == 9	||
			m_iNextSceneID == 25){
			return true;
		}
		return false;
	}

	//戻るボタン
	public void TouchBackButton( CBackButtonView a_Back )
	{
		// On the main window this leaves for the back ID from the parameters; on the nickname
		// window it only returns to the main window, without saving.
		if( m_bMain == true ){
			CMonoSingleton<CControlMask>.Instance.SetActive( true );
			m_iNextSceneID = (m_CreateParam as CProfileCreateParam).m_iBackSceneID;
			if( CheckNextSceneFade() ) m_bFadeFlag = true;
		}else{
			m_Main.PlayAnimation( true );
			m_Street.PlayAnimation( false );
			m_bMain = true;
		}
	}
	
	// 画面移動ボタン
	public void ChangeScene( CCommonMenu a_menu ){
		// No check on the current scene or on animation state; this only sets the target that
		// eUPDATE acts on.
		CMonoSingleton<CControlMask>.Instance.SetActive( true );
		m_iNextSceneID = a_menu.m_SceneID;
		
		Debug.Log( "Change Scene:" + a_menu.m_SceneID );
	}

	// ステータス画面移動ボタン
	public void ChangeStatusScene( CCommonStatus a_status ){
		// Ignores ID 15, the ID the menu scene uses to open this scene, so pressing it here does
		// nothing.
		if (a_status.m_SceneID == 15) return;
		CMonoSingleton<CControlMask>.Instance.SetActive( true );
		m_iNextSceneID = a_status.m_SceneID;
		
		Debug.Log( "Change Scene:" + a_status.m_SceneID );
	}
}
