/*
 * Starts a live through ActivityService.startLive and records the reply in the saved music data
 * and in CParamManager. GetRequest takes the event ID from the event parameter and the music,
 * style and difficulty from the saved music data. It adds the public assist, auto-mode and
 * coordinate-set fields, which the caller sets beforehand. Success keeps the earlier selections
 * across a Clear of the music data, fills in live ID, seed and assist values from the reply,
 * saves, and stores the reply as m_StartLive.
 */
using UnityEngine;

public class CStartLiveRquest : CRequestBase
{
	public int			m_AutoMode;
	public bool			m_bSuccess					= true;
	public string		m_AssistUserID				= string.Empty;
	public string		m_AssistCoordinateID		= string.Empty;
	public int			m_CoordSetNum				= -1;	// CheerではCWearParameter.NONE_WEAR_IDを送信すること
															// NONE_WEAR_ID = -1

	public CStartLiveRquest()
	{
	}

	public override Ucss.AMFRequest GetRequest()
	{
		// Cleared here so m_bSuccess reports true only after a reply passes both checks in
		// Success.
		m_bSuccess	= false;

		CMusicParameter	param_music	= CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>( CSaveDataManager.eDATA_TYPE.eMUSIC_DATA );
		Debug.Log( "EventID:" + CMonoSingleton<CParamManager>.Instance.m_EventParam.m_SelectMstEventID + " MusicID:" + param_music.mst_music_id + " StyleID:" + param_music.mst_style_id + " DiffID:" + param_music.mst_rhythm_difficulty_id );
		object[] args = new object[] 
		{
			GetSession(),
			CMonoSingleton<CParamManager>.Instance.m_EventParam.m_SelectMstEventID,	//	mst_event_id
			param_music.mst_music_id,												//	mst_music_id
			param_music.mst_style_id,												//	mst_style_id
			param_music.mst_rhythm_difficulty_id,									//	mst_rhythm_difficulty_id
			m_AssistUserID,															//	assist_usr_player_id
			m_AssistCoordinateID,													//	assist_usr_coordinate_id
			m_AutoMode,
			m_CoordSetNum,
		};

		const string Job = "ActivityService.startLive";
		return new Ucss.AMFRequest(Job, args, string.Empty);
	}

	public override void Success
	(
		CAsResult a_result,
		string a_sTransactionId
	)
	{
		// 戻りの値があるか確認
		CAsStartLive param = a_result.value as CAsStartLive;
		if (param == null)
		{
			CDebug.Verify(false);
			return;
		}

		// 結果コードがエラーか確認
		if (a_result.code != StatusCodes.kStatusNormal)
		{
			CDebug.Verify(false);
			return;
		}


		m_bSuccess	= true;

		// 曲終了後の再プレイ時にはmstLiveを上書きせず前回選んだ値で選び直す
		// saveDataManagerに保存している値がmstLiveだった場合は前回値を保持する
		CMusicParameter	param_music	= CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>( CSaveDataManager.eDATA_TYPE.eMUSIC_DATA );

		// Music, difficulty, style, wear set number and assist user ID are captured before Clear
		// and restored after it, so only the values written below come from the reply; e.g. a
		// saved music ID of 12 is still 12 after the call.
		int	iSaveMstMusicId	= param_music.mst_music_id;
		int iSaveMstDiffId	= param_music.mst_rhythm_difficulty_id;
		int iSaveMstStyleId	= param_music.mst_style_id;

		int iSaveWearNum	= param_music.m_SelectWearSetNum;
		string sSaveAssist	= param_music.m_AssistUserID;

		param_music.Clear();

		// 前回の選択値に戻す
		param_music.mst_music_id				= iSaveMstMusicId;
		param_music.mst_rhythm_difficulty_id	= iSaveMstDiffId;
		param_music.mst_style_id				= iSaveMstStyleId;

		// セーブデータ保存
		param_music.m_isLive					= true;
		param_music.log_live_id					= param.log_live_id;
		param_music.m_Seed						= param.seed;

		param_music.assist_special_skill_id		= param.assist_special_skill_id;
		param_music.assist_special_skill_level	= param.assist_special_skill_level;
		param_music.assist_mst_character_id		= param.assist_mst_character_id;
		param_music.score_base					= param.score_base;

		// Any nonzero flag becomes true, zero becomes false.
		param_music.m_bAssistFriendFlag			= (param.assist_friend_flag != 0 ? true : false);

		param_music.gauge						= param.fan_gauge;

		param_music.m_SelectWearSetNum			= iSaveWearNum;
		param_music.m_AssistUserID				= sSaveAssist;

		CMonoSingleton<CSaveDataManager>.Instance.Save(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);

		// The reply object itself is stored, whereas the replay request builds a new CAsStartLive
		// from selected fields.
		CMonoSingleton<CParamManager>.Instance.m_MusicParam.m_StartLive	= param;
	}


	/// <summary>
	/// Runs on every completion: infinite retry is switched off, and a non-normal status clears
	/// m_bSuccess before the base handling runs.
	/// </summary>
	public override void EndCallBack( int a_iID, string a_sTransaction )
	{
		// リトライさせない
		CMonoSingleton<CNetworkManager>.Instance.m_InfiniteRetry	= false;

		if( a_iID != StatusCodes.kStatusNormal )
		{
			m_bSuccess	= false;
		}

		base.EndCallBack( a_iID, a_sTransaction );
	}
}
