/*
 * Builds the song list for the music select screen from master tables and the player's open-song
 * records. Update runs a three-step state machine: it queues load requests for the listed tables,
 * waits until the table manager stops reporting a load in progress, and then caches the table
 * references once. SetMusicList reads those cached tables, so it can only run after IsLoadEnd
 * returns true. It passes the shared music list parameter one entry for each matching open record,
 * or one locked entry for each song and style pair that has no open record.
 */
using UnityEngine;

// 楽曲リストをまとめて扱うクラス
public class CMusicList : MonoBehaviour
{
	// json構造体をあらかじめ用意
	CMstGenre m_Genre;
	CMstMusic m_Music;
	CMstPlayRank m_PlayRank;
	CMstStyle m_Style;
	CMstMusicStamina m_Stamina;
	CMstMusicScoreLevel m_Level;
    int m_Step = (int)eSTEP.eLOAD;
	/// <summary>
	/// These tables are requested in the load step, each one passed to LoadRequest once, in array
	/// order.
	/// </summary>
	CTableManager.eTABLE_TYPE[] m_JsonList =
	{
		CTableManager.eTABLE_TYPE.eMST_MUSIC,
		CTableManager.eTABLE_TYPE.eMST_PLAY_RANK,
		CTableManager.eTABLE_TYPE.eMST_STYLE,
		CTableManager.eTABLE_TYPE.eMST_MUSIC_STAMINA,
		CTableManager.eTABLE_TYPE.eMST_MUSIC_SCORE_LEVEL
	};

	/// <summary>
	/// m_Step is stored as an int and advanced with ++, so the order of these members is the order
	/// of the steps.
	/// </summary>
	enum eSTEP
	{
		eLOAD = 0,
		eLOAD_WAIT,
		eEND,
	}

	void Update()
	{
		switch ( m_Step )
		{
		case (int)eSTEP.eLOAD:
			for ( int i=0; i<m_JsonList.Length; i++ )
			{
				CMonoSingleton<CTableManager>.Instance.LoadRequest( m_JsonList[i] );
			}
			// The step moves on right after queuing, so the requests are sent only once and later
			// frames poll in the wait step.
			m_Step++;
			break;
		case (int)eSTEP.eLOAD_WAIT:
			bool bNext = true;

			// The step stays here while isLoad() returns true, so SetJsonData runs on the first
			// frame it returns false.
			if ( CMonoSingleton<CTableManager>.Instance.isLoad() == true )
			{
				bNext = false;
			}
			
			if ( bNext == true )
			{
				// JSONの読み込みが終わった後で実行
				//今回は読み込んでからすぐ実行してるけど別の場所で使う時はIsLoadEndを呼んで確認してくだされ。
				
				SetJsonData();
				
				m_Step++;
			}
			break;
		case (int)eSTEP.eEND:
			break;
		}
	}
	
	/// <summary>
	/// Returns true only after SetJsonData has run, because m_Step reaches eEND in that same frame.
	/// </summary>
	public bool IsLoadEnd()
	{
		if ( m_Step >= (int)eSTEP.eEND )
		{
			return true;
		}

		return false;
	}

	// ジャンル、楽曲、プレイランクすべてデータを確保する
	void SetJsonData()
	{
		m_Genre		= CMonoSingleton<CTableManager>.Instance.m_MstGenre;
		m_Music		= CMonoSingleton<CTableManager>.Instance.m_MstMusic;
		m_PlayRank	= CMonoSingleton<CTableManager>.Instance.m_MstPlayRank;
		m_Style		= CMonoSingleton<CTableManager>.Instance.m_MstStyle;
		m_Stamina	= CMonoSingleton<CTableManager>.Instance.m_MstMusicStamina;
		m_Level		= CMonoSingleton<CTableManager>.Instance.m_MstMusicScoreLevel;
	}

	// パラメータに最初に楽曲リスト構造体を作成、set
	public void SetMusicList()
	{
		CMusicListParam param = CMonoSingleton<CParamManager>.Instance.m_MusicListParam;
		param.Clear();

		// Every song is paired with every style, and style ids are taken as index plus one, so
		// style index 0 matches mst_style_id 1.
		for (int i = 0; i < m_Music.mst_music.Length; i++)
		{
			for (int l_iStyleNumber=0; l_iStyleNumber<m_Style.mst_style.Length; l_iStyleNumber++)
			{

				// とりあえず楽曲が開放されているかフラグを持っておく
				bool bOpen = false;
				// 該当楽曲が解放されていれば
				for ( int j=0; j<param.m_MusicOpenList.Count; j++ )
				{
					// Only open records for the song in the current style are taken, so each
					// record is added once through SetData.
					if( m_Music.mst_music[i].id == param.m_MusicOpenList[j].mst_music_id
						&& param.m_MusicOpenList[j].mst_style_id == l_iStyleNumber + 1 )
					{
						// One entry is built for each matching open record, so a song opened in
						// style 1 at two difficulties yields two open entries for that pair.
						CMusicListParam.CMusicData data = new CMusicListParam.CMusicData();
						
						data.m_MusicID = param.m_MusicOpenList[j].mst_music_id;
						data.m_Difficulty = param.m_MusicOpenList[j].mst_rhythm_difficulty_id;
						data.m_Style = param.m_MusicOpenList[j].mst_style_id;
						//ハイスコアランク表示のために、サーバから届いたデータをこの時点で必要な情報に書き換えてます
						data.m_Rank = param.m_MusicOpenList[j].best_mst_play_rank_id;
						data.m_HiScore = param.m_MusicOpenList[j].best_score;
						// Any nonzero flag counts as a full combo.
						if (param.m_MusicOpenList[j].full_combo_flag == 0)
						{
							data.m_FullCombo = false;
						}
						else
						{
							data.m_FullCombo = true;
						}
						data.m_GenreID = m_Music.mst_music[i].mst_genre_id;
						data.m_Title = m_Music.mst_music[i].name;
						data.m_BGresourceID = m_Music.mst_music[i].bg_resource_id;
						data.m_BGMotRerouceID = m_Music.mst_music[i].bg_motion_resource_id;
						data.m_EffectResourceID = m_Music.mst_music[i].effect_resource_id;
						data.m_BGMresourceID = m_Music.mst_music[i].sound_pack_resource_id;
						data.m_BGMCueID = m_Music.mst_music[i].bgm_resource_id;
						data.m_JacketID = m_Music.mst_music[i].resource_id;
						data.m_JacketName = m_Music.mst_music[i].sprite_name;
						data.m_Bpm = m_Music.mst_music[i].bpm;
						data.m_Genre = m_Genre.GetGenreName(data.m_GenreID);
						// Stamina and level are looked up by this record's song, style and
						// difficulty, so each difficulty carries its own values.
						data.m_UseGenki = m_Stamina.GetStamina(data.m_MusicID, data.m_Style, data.m_Difficulty);
						data.m_Level = m_Level.GetLevel(data.m_MusicID, data.m_Style, data.m_Difficulty);
						data.m_Open = true;

						param.SetData(data.m_MusicID, data);

						// フラグを立てる
						bOpen = true;
					}
				}
				// 解放されていないパターン
				if ( bOpen == false )
				{
					CMusicListParam.CMusicData data = new CMusicListParam.CMusicData();
					
					data.m_MusicID = m_Music.mst_music[i].id;
					data.m_Difficulty = 1;
					data.m_Style = l_iStyleNumber + 1;						//1始まり
					data.m_Rank = 0;
					data.m_HiScore = 0;
					data.m_FullCombo = false;
					data.m_GenreID = m_Music.mst_music[i].mst_genre_id;
					data.m_Title = m_Music.mst_music[i].name;
					data.m_BGresourceID = m_Music.mst_music[i].bg_resource_id;
					data.m_BGMotRerouceID = m_Music.mst_music[i].bg_motion_resource_id;
					data.m_EffectResourceID = m_Music.mst_music[i].effect_resource_id;
					data.m_BGMresourceID = m_Music.mst_music[i].sound_pack_resource_id;
					data.m_BGMCueID = m_Music.mst_music[i].bgm_resource_id;
					data.m_JacketID = m_Music.mst_music[i].resource_id;
					data.m_JacketName = m_Music.mst_music[i].sprite_name;
					data.m_Bpm = m_Music.mst_music[i].bpm;
					data.m_Genre = m_Genre.GetGenreName(data.m_GenreID);
					data.m_UseGenki = m_Stamina.GetStamina(data.m_MusicID, data.m_Style, data.m_Difficulty);
					data.m_Level = m_Level.GetLevel(data.m_MusicID, data.m_Style, data.m_Difficulty);
					data.m_Open = false;
					
					param.SetData(data.m_MusicID, data);
				}
			}
		}
	}
}
