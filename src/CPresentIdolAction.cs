/*
 * Plays a present reaction on one loaded character and then returns the character to a default
 * pose. Update runs a step table: the load step reads the present-setting JSON and keeps the entry
 * whose IdolID matches the selected idol's character id, then moves on to an empty main step.
 * StartCharaEvent picks one saved wear item, turns its part and rarity into an event type, and
 * plays a randomly drawn action for that type (motion, face, hands, voice). LateUpdate times the
 * action and then blends back. Setup must set the actor index first, and the JSON must be loaded
 * before an event starts, because GetActionClassData reads m_ActionList.
 */
using UnityEngine;
using System.Collections.Generic;

public class CPresentIdolAction : MonoBehaviour {
	//----------------------------
	// public eEVENT_TYPE
	//----------------------------
	public enum eEVENT_TYPE {
		// 戻り.
		eRETURN = -2,
		// なし.
		eNONE = -1,
		//---- コスメスター系 ----
		// 通常.
		eCOS_STAR_01 = 0,
		// コスメスター振り向き.
		eCOS_STAR_02,
		// コスメスター半身振り向き.
		eCOS_STAR_03,
		// コスメスター視線のみ.
		eCOS_STAR_04,
		//---- アクセサリースター系 ----
		// 汎用の通常.
		eACC_STAR_01,
		// アクセスター振り向き
		eACC_STAR_02,
		// アクセスター半身振り向き
		eACC_STAR_03,
		// アクセスター視線のみ
		eACC_STAR_04,
	}
	// 更新処理用.
	private delegate void ExecProc();
	// ロードタイプ.
	private enum eLOAD_TYPE {
		/// <summary>
		/// Indexes m_iLoadIdx; eMAX sizes that array to one slot per load.
		/// </summary>
		eACTION_JSON = 0,
		eMAX,
	}
	// メイン処理用.
	private enum eMAIN_PROG {
		/// <summary>
		/// Keys into m_ExecTable; the zero default of m_iMainProgress means a new component starts
		/// in eLOAD.
		/// </summary>
		eLOAD = 0,
		eMAIN,
		eMAX,
	}

	// セットアップ.
	public void Setup( int a_iCharaLoadIdx ) {
		m_iCharaLoadIdx = a_iCharaLoadIdx;
	}

	// イベント開始処理
	public void StartCharaEvent() {
		// Choosing the wear: part 1 is skipped, and a higher rarity replaces the current pick.
		// Otherwise, a part 2–4 item replaces a picked part 5–11 item even at lower rarity.
		// Example: a part 7 item at rarity 3 is picked first, then a part 3 item at rarity 2
		// replaces it.
		List<CAsWear> list = CMonoSingleton<CParamManager>.Instance.m_LocalParam.GetSaveAddWear();
		CAsWear SelectWear = null;
		foreach (CAsWear wear in list) {
			CMstWear.CMstWearData data = CMonoSingleton<CTableManager>.Instance.m_MstWear.GetMstWearData(wear.mst_wear_id);
			// マント.
			if (data.mst_wear_part_id == 1) {
				continue;
			}
			if (SelectWear == null || SelectWear.mst_wear_rarity_id < wear.mst_wear_rarity_id) {
				SelectWear = wear;
				continue;
			} else if (SelectWear.mst_wear_part_id >= 5 &&
				SelectWear.mst_wear_part_id <= 11 &&
				wear.mst_wear_part_id >= 2 &&
				wear.mst_wear_part_id <= 4) {
				SelectWear = wear;
				continue;
			}
		}
		// With no usable wear, the method returns before anything is reset, so a running event
		// goes on.
		if (SelectWear == null) return;

		// Parts 5–11 start from eACC_STAR_01 (4) and all others from eCOS_STAR_01 (0), and rarity
		// minus one is added. Example: part 7 at rarity 3 gives 4 + 2 = 6, which is eACC_STAR_03.
		int iEventType = 0;

		// アクセサリー.
		if (SelectWear.mst_wear_part_id >= 5 &&
			SelectWear.mst_wear_part_id <= 11) {
			iEventType = (int)CPresentIdolAction.eEVENT_TYPE.eACC_STAR_01;
		} else {
			iEventType = (int)CPresentIdolAction.eEVENT_TYPE.eCOS_STAR_01;
		}

		// 特別なレア度分値を加算する.
		iEventType += SelectWear.mst_wear_rarity_id - 1;

		Debug.Log("[StartCharaEvent] EventType:" + iEventType);

		// リセット.
		m_fEventTime = 0.0f;
		// Clearing the flag here lets SetCharaEvent's guard pass, so a new event replaces one in
		// progress.
		m_bEventFlag = false;
		m_eEventType = eEVENT_TYPE.eNONE;

		// アクションセットアップ.
		SetCharaEvent((eEVENT_TYPE)iEventType);
	}

	// キャラのイベント.
	private void SetCharaEvent( eEVENT_TYPE a_Type ) {
		// Ignores new events while one is running; the flag is cleared only by LateUpdate or
		// StartCharaEvent.
		if ( m_bEventFlag ) return;
		CommunicationSetup( a_Type );
		// アクション開始.
		m_bEventFlag = true;
	}

	// カットインセットアップ.
	private void CommunicationSetup( eEVENT_TYPE a_eType ) {
		CActorManager actMgr = CMonoSingleton<CActorManager>.Instance;
		CCharacter chara = (CCharacter)actMgr.GetActor(m_iCharaLoadIdx);
		if (chara == null) return;

		m_eEventType = a_eType;
		// Sets m_iActionNum, which the reads below and LateUpdate's duration lookup both use.
		CommunicationActionNumSetup((int)m_eEventType);

		CPresentSettingList.CClassData pClassData = GetActionClassData();

		// The picked entry gives all the ids. The motion and hands blend over kMOT_MOVE_TIME (0.5
		// s), and the face blends over 0.2 s.
		int MotionID	= pClassData.ActionData[m_iActionNum].MotionID;
		int FaceID		= pClassData.ActionData[m_iActionNum].FaceID;
		int LeftHandID	= pClassData.ActionData[m_iActionNum].LeftHandID;
		int RightHandID = pClassData.ActionData[m_iActionNum].RightHandID;
		int VoiceID		= pClassData.ActionData[m_iActionNum].VoiceID;
		
		// モーションセットアップ.
		CommunicationMotionSetup( MotionID, kMOT_MOVE_TIME );

		// 表情モーフセットアップ(瞬間).
		chara.m_MorphFace.Set( FaceID, kMOT_MOVE_TIME*0.4f );

		// 手ポーズセットアップ(瞬間).
		chara.m_MorphHand.Set( LeftHandID, RightHandID, kMOT_MOVE_TIME );
		
		// ボイス、リップ.
		chara.ChangeLip( VoiceID );
		// Starts lip sync from time zero for the newly set voice.
		chara.PlayLip( 0.0f );
	}

	// 通信モーションセットアップ.
	private void CommunicationMotionSetup( int a_iMotionID, float a_fTime ) {
		CActorManager actMgr = CMonoSingleton<CActorManager>.Instance;
		CCharacter chara = (CCharacter)actMgr.GetActor(m_iCharaLoadIdx);
		if (chara == null) return;

		Debug.Log("[CommunicationMotionSetup] MotionID::" + a_iMotionID.ToString() );

		// A missing motion only logs an error; the face and hand changes done by the caller still
		// apply.
		CCustomMotion motion = chara.GetMusicMotion();
		if( motion != null ) {
			motion.ChangeMotion( a_iMotionID, a_fTime );
		} else {
			Debug.LogError("[CommunicationMotionSetup] Motion Null Error!!!");
		}
	}

	// アクションNo.ランダム抽選.
	private void CommunicationActionNumSetup( int a_iActionID ) {
		CPresentSettingList.CClassData pClassData = GetActionClassData();

		// アクションIDが同じがデータ数を数える.
		int iDataNum = 0;
		for( int i=0 ; i<pClassData.ActionData.Length ; ++i ) {
			if( pClassData.ActionData[i].ActionID == a_iActionID ) {
				iDataNum += 1;
			}
		}

		// ランダムで選ぶ.
		int iIndex = Random.Range( 0, iDataNum );
		// Draws uniformly among the entries whose ActionID matches. Example: matches at indexes 2,
		// 5 and 9 give a count of 3, and Random.Range(0, 3) returns 0–2, so a draw of 1 selects
		// index 5. With no matches, the loop finds nothing and m_iActionNum keeps its old value.
		int iSelectIndex = 0;
		for( int i=0 ; i<pClassData.ActionData.Length ; ++i ) {
			if( pClassData.ActionData[i].ActionID == a_iActionID ) {
				if( iSelectIndex == iIndex ) {
					m_iActionNum = i;
					break;
				} else {
					iSelectIndex++;
				}
			}
		}
	}

	// json読み込み.
	private bool LoadActionJson() {
		// Loading takes two steps: the first call starts the load, and later calls poll it. The
		// method returns true once, after JsonSetup, and resets the progress so it could run
		// again.
		switch( m_iLoadProgress ) {
		case 0:{
			m_iLoadIdx[0] = CMonoSingleton<CResourceManager>.Instance.Load( CResourceManager.CATEGORY_ID.CATEGORY_ID_RESOURCE, (int)CResourceManager.CONTENT_ID.CONTENT_ID_PRESENT_SETTING ); 
			m_iLoadProgress++;
			break;
		}
		case 1:{
			if( CMonoSingleton<CResourceManager>.Instance.IsLoadEnd( m_iLoadIdx[0] ) ) {
				JsonSetup();
				m_iLoadProgress = 0;
				// 終了.
				return true;
			}
			break;
		}
		}
		return false;
	}

	// json反映.
	private void JsonSetup() {
		CAsGetMyCharacter pIdolParam = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();
		int iClassIndex = pIdolParam.mst_class_id-1;

		// カットインJson.
		string pJsonString = CMonoSingleton<CResourceManager>.Instance.GetTableData( m_iLoadIdx[ 0 ] );
		m_SettingList = CHTLoadResourceManager.GetInstance().Deserialize<CPresentSettingList>( pJsonString, "CPresentIdolAction::JsonSetup()" );

		// If no entry matches the idol, m_ActionList keeps its previous value.
		foreach( var pData in m_SettingList.PresentActionList ) {
			// 自分のIdolIDのを見つけたものデータセットする.
			if( pData.IdolID == pIdolParam.mst_character_id ) {
				m_ActionList = pData;
				break;
			}
		}

		// 解放.
		CMonoSingleton<CResourceManager>.Instance.Unload( m_iLoadIdx[ 0 ] );
		// Marking the slot free stops Release from unloading it a second time.
		m_iLoadIdx[ 0 ] = -1;
	}

	// ロード中?.
	public bool isLoad() {
		return m_iMainProgress == (int)eMAIN_PROG.eLOAD;	
	}

	// 更新処理.
	private void Update() {
		// 処理.
		int iPrevMainProgress = m_iMainProgress;
		// The table is filled in Start, which Unity calls before the first Update.
		m_ExecTable[m_iMainProgress]();
		// メイン処理が切り替われば.
		if( m_iMainProgress != iPrevMainProgress ) { m_iSubProgress = 0; }
	}

	// 更新処理本体.
	private Dictionary<int, ExecProc>	m_ExecTable		= new Dictionary<int, ExecProc>();
	// ロードエントリー.
	private void LoadExec() {
		switch( m_iSubProgress ) {
		case 0:{
			// jsonのロード.
			if( LoadActionJson() ) {
				// The step changes here; Update then resets m_iSubProgress to 0.
				m_iMainProgress		= (int)eMAIN_PROG.eMAIN;
			}
			break;
		}
		}
	}
	// メインエントリー.
	private void MainExec() {
	}
	// スタート.
	private void Start() {
		m_ExecTable[(int)eMAIN_PROG.eLOAD] = LoadExec;
		m_ExecTable[(int)eMAIN_PROG.eMAIN] = MainExec;
	}

	// 開放.
	public void Release() {
		// Unloads any load still in progress, for example when the component is released during
		// the load step.
		for( int i=0 ; i<m_iLoadIdx.Length ; ++i ) {
			if( m_iLoadIdx[i] != -1 ) {
				CMonoSingleton<CResourceManager>.Instance.Unload( m_iLoadIdx[i] );
				m_iLoadIdx[i] = -1;
			}
		}
	}

	// アクション中?.
	public bool isEvent() {
		return m_bEventFlag;
	}

	// セッターゲッター.
	public CPresentSettingList GetCapSettingList() {
		return m_SettingList;
	}
	public CPresentSettingList.CActionList GetActionList() {
		return m_ActionList;
	}
	public CPresentSettingList.CClassData GetActionClassData() {
		CAsGetMyCharacter pIdolParam = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();
		int iClassIndex = pIdolParam.mst_class_id-1;
		// The class id counts from 1, so it is shifted to a zero-based index into ClassData.
		return m_ActionList.ClassData[iClassIndex];
	}

	// イベント時の更新処理.
	private void LateUpdate() {
		// While editing has stopped updates, the event timer is frozen too.
		if( m_bUpdateStop ) { return; }

		if( m_bEventFlag ) {
			// 待機キャラのイベント進行.
			m_fEventTime += Time.deltaTime;
			// 経過タイム.
			float fTime = GetActionClassData().ActionData[ m_iActionNum ].Time;
			
			// The return step waits for the 0.5 s blend plus 0.1 s, 0.6 s in total, before the
			// character counts as idle again.
			if( m_eEventType == eEVENT_TYPE.eRETURN ) {
				if( m_fEventTime >= kMOT_MOVE_TIME + 0.1f ) {
					m_bEventFlag = false;
					m_fEventTime = 0.0f;
					m_eEventType = eEVENT_TYPE.eNONE;
				}
			} else {
				// The timer restarts here, so the return step measures its 0.6 s from this moment.
				if( m_fEventTime >= fTime ) {
					m_fEventTime = 0.0f;
					// 元に戻るモーション.
					DefaultActionSetup( eEVENT_TYPE.eRETURN );
				}
			}
			return;
		}
	}
	// デフォルトのアクションに戻るセットアップ.
	private void DefaultActionSetup( CPresentIdolAction.eEVENT_TYPE a_eType ) {
		CActorManager actMgr = CMonoSingleton<CActorManager>.Instance;
		CCharacter chara = (CCharacter)actMgr.GetActor(m_iCharaLoadIdx);
		if (chara == null) return;

		CPresentSettingList.CClassData pClassData = GetActionClassData();

		int MotionID		= pClassData.DefActionData.MotionID;
		int FaceID			= pClassData.DefActionData.FaceID;
		int LeftHandID		= pClassData.DefActionData.LeftHandID;
		int RightHandID		= pClassData.DefActionData.RightHandID;
		
		// モーションセットアップ.
		CommunicationMotionSetup( MotionID, kMOT_MOVE_TIME );

		// 表情モーフセットアップ(瞬間).
		chara.m_MorphFace.Set( FaceID, kMOT_MOVE_TIME*0.4f );

		// 手ポーズセットアップ(瞬間).
		chara.m_MorphHand.Set( LeftHandID, RightHandID, kMOT_MOVE_TIME );

		// Setting eRETURN makes the next LateUpdate take the return branch; the event flag stays
		// set until then.
		m_eEventType = a_eType;
	}

	// エディット時のモーション更新を止める.
	public void SetUpdateStop( bool a_bFlag ) {
		// Also pauses or resumes the character's lip sync, update flag and motion so they match
		// the flag.
		m_bUpdateStop = a_bFlag;

		CActorManager actMgr = CMonoSingleton<CActorManager>.Instance;
		CCharacter chara = (CCharacter)actMgr.GetActor(m_iCharaLoadIdx);
		chara.PauseLip( m_bUpdateStop );
		chara.SetUpdateFlag( !m_bUpdateStop );
		if( m_bUpdateStop ) {
			// モーションストップ.
			chara.GetMotion().StopMotion();
		} else {
			chara.GetMotion().PlayMotion();
		}
	}

	// とまれ団の編集用にしたらフラグ.
	private bool m_bUpdateStop = false;

	// セッターゲッター
	private CPresentSettingList				m_SettingList;
	private CPresentSettingList.CActionList	m_ActionList;
	private int m_iActionNum		= 0;
	private int[] m_iLoadIdx		= new int[(int)eLOAD_TYPE.eMAX];
	private int m_iLoadProgress		= 0;
	private int m_iMainProgress		= 0;
	private int m_iSubProgress		= 0;
	private int m_iCharaLoadIdx		= 0;

	// イベント関連.
	private eEVENT_TYPE	m_eEventType;
	/// <summary>
	/// Seconds since the current action or return step began, advanced in LateUpdate.
	/// </summary>
	private float		m_fEventTime		= 0.0f;
	private bool		m_bEventFlag		= false;

	// モーション変化時間.
	private const float  kMOT_MOVE_TIME = 0.5f;
	private const float  kNO_USE_TIME = 5.0f;	// 不要になる時間.
}
