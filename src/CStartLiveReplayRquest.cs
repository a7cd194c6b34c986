/// <summary>
/// Starts a replay of a past live through ActivityService.startLiveReplay for the date the caller
/// puts in m_target_date. GetRequest clears m_bSuccess, and Success sets it again only after a
/// CAsStartLiveReplay value with a kStatusNormal code. Success then rebuilds the saved music data
/// from the reply and keeps the replay input in m_input_data. It swaps the selected idol's cached
/// wear for the replay's and stores a CAsStartLive in the music parameter. EndCallBack disables
/// infinite retry and clears m_bSuccess on any non-normal status.
/// </summary>
public class CStartLiveReplayRquest : CRequestBase
{
	public string		m_target_date;
	public byte[]		m_input_data;
	public bool			m_bSuccess	= true;

	public CStartLiveReplayRquest()
	{
	}

	public override Ucss.AMFRequest GetRequest()
	{
		// Reset here so m_bSuccess reads true only after a reply passes both checks in Success;
		// its initial true holds only before the first request.
		m_bSuccess	= false;

		object[] args = new object[] 
		{
			GetSession(),
			m_target_date,
		};

		const string Job = "ActivityService.startLiveReplay";
		return new Ucss.AMFRequest(Job, args, string.Empty);
	}

	public override void Success
	(
		CAsResult a_result,
		string a_sTransactionId
	)
	{
		// 戻りの値があるか確認
		CAsStartLiveReplay param = a_result.value as CAsStartLiveReplay;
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

		// セーブデータ保存
		CMusicParameter	param_music	= CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>( CSaveDataManager.eDATA_TYPE.eMUSIC_DATA );

		// The selected wear set number is read before Clear and written back afterwards, so it
		// survives while the fields below are filled from the reply, including the assist user ID.
		int	iSaveWearSetNum	= param_music.m_SelectWearSetNum;

		param_music.Clear();

		param_music.log_live_id					= param.log_live_id;
		param_music.m_Seed						= param.seed;
		param_music.mst_music_id				= param.mst_music_id;
		param_music.mst_rhythm_difficulty_id	= param.mst_rhythm_difficulty_id;
		param_music.mst_style_id				= param.mst_style_id;
		param_music.m_isLive					= true;

		param_music.assist_special_skill_id	= param.assist_special_skill_id;
		param_music.score_base				= param.score_base;

		param_music.assist_mst_character_id		= param.assist_mst_character_id;
		param_music.assist_special_skill_level	= param.assist_special_skill_level;

		param_music.m_AssistUserID				= param.assist_usr_player_id;
		param_music.m_SelectWearSetNum			= iSaveWearSetNum;

		param_music.gauge						= param.fan_gauge;
		// Any nonzero flag counts as true; e.g. 1 or 2 give true and 0 gives false.
		param_music.m_bAssistFriendFlag			= (param.assist_friend_flag != 0 ? true : false);

		// リプレイの入力データを保持
		m_input_data	= param.replay_data;

		// リプレイ時に使用する服の一覧を更新
		for (int i = 0; i < (int)CCharacterBase.CSetupParameter.eResourceType.eRT_PARTS_MAX; i++)
		{
			// 該当する服パーツが無い場合はスルー
			CAsWear wear = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolCostume((CCharacterBase.CSetupParameter.eResourceType)i);
			// For each part slot with a selected costume, the replay wear list is scanned for the
			// same mst_wear_part_id. The cached wear takes that entry's wear ID and three skill
			// levels, and if several entries match, the last one wins.
			if (wear == null)
			{
				continue;
			}

			// リプレイの服一覧から適切な服を探して、服情報を更新しておく
			for (int j = 0; j < param.wear_replay.Length; j++)
			{
				if (wear.mst_wear_part_id == param.wear_replay[j].mst_wear_part_id)
				{
					// ライブ結果に送信するため服IDを入替え
					wear.mst_wear_id = param.wear_replay[j].mst_wear_id;
					wear.skill_level_1 = param.wear_replay[j].skill_level_1;
					wear.skill_level_2 = param.wear_replay[j].skill_level_2;
					wear.skill_level_3 = param.wear_replay[j].skill_level_3;
				}
			}
		}

		// リプレイ情報を保存
		CMonoSingleton<CSaveDataManager>.Instance.Save(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);

		// ライブ開始
		CAsStartLive	start	= new CAsStartLive();
		// Built from a subset of the replay reply, so m_StartLive carries the replay's live ID,
		// seed, ss_place_id, score base and assist values.
		start.assist_special_skill_id	= param.assist_special_skill_id;
		start.log_live_id				= param.log_live_id;
		start.seed						= param.seed;

		// リプレイの場合は ss判定しない、ただし再生する必要有り
		start.ss_place_id				= param.ss_place_id;
		start.score_base				= param.score_base;
		start.assist_mst_character_id	= param.assist_mst_character_id;
		start.assist_special_skill_level	= param.assist_special_skill_level;

		CMonoSingleton<CParamManager>.Instance.m_MusicParam.m_StartLive	= start;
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
