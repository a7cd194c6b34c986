/*
 * Serializable data for replaying a recorded live. It adds event, music, style, difficulty, idol,
 * support player and support coordinate IDs to the live start fields. It also holds auto input and
 * visual offset settings, raw replay bytes, the start time as a string and the list of worn wear.
 */
using System;

[Serializable]
public class CAsStartLiveReplay
{
	public string			log_live_id;					// Live記録ID
	public int				mst_event_id;					// ｲﾍﾞﾝﾄMSTID
	public int				mst_music_id;					// 楽曲ID
	public int				mst_style_id;					// ｽﾀｲﾙID
	public int				mst_rhythm_difficulty_id;		// 各譜面のID
	public string			usr_character_id;				// IdolのID
	public string			assist_usr_player_id;			// ｻﾎﾟｰﾄﾌﾟﾚｲﾔID
	public string			assist_usr_coordinate_id;			// ｻﾎﾟｰﾄｺｰﾃﾞｨﾈｰﾄID
	public int				auto_mode;						// 自動入力
	public int				frame_adjust;					// 視覚ｵﾌｾｯﾄ
	/// <summary>
	/// These fields, from seed through fan_gauge, share names and types with CAsStartLive. The two
	/// classes have no common base, so a change to these fields has to be made in each class.
	/// </summary>
	public int				seed;							// ｼｰﾄﾞﾊﾟﾗﾒｰﾀ
	public int				ss_place_id;					// 特技発動ﾎﾟｲﾝﾄﾊﾟﾀｰﾝID
	public int				assist_special_skill_id;		// ｻﾎﾟｰﾄ特技ID
	public int				assist_mst_character_id;		// ｻﾎﾟｰﾄ服ﾏｽﾀ装着者ID
	public int				assist_special_skill_level;		// ｻﾎﾟｰﾄ服特技ﾚﾍﾞﾙ
	public int				assist_friend_flag;				// ｻﾎﾟｰﾄ服ﾌﾚﾝﾄﾞ着用ﾌﾗｸﾞ
	public int				score_base;						// ｽｺｱ係数
	public int				fan_gauge;						// ﾌｧﾝｹﾞｰｼﾞ
	public byte[]			replay_data;					// ﾘﾌﾟﾚｲﾃﾞｰﾀ
	public string			live_datetime;					// ﾗｲﾌﾞ開始日時
	public CAsWearReplay[]	wear_replay;					// 装着服リプレイ情報

	public CAsStartLiveReplay()
	{
		log_live_id = string.Empty;
		mst_event_id = 0;
		mst_music_id = 0;
		mst_style_id = 0;
		mst_rhythm_difficulty_id = 0;
		usr_character_id = string.Empty;
		assist_usr_player_id = string.Empty;
		assist_usr_coordinate_id = string.Empty;
		auto_mode = 0;
		frame_adjust = 0;
		seed = 0;
		ss_place_id = 0;
		assist_special_skill_id = 0;
		assist_mst_character_id = 0;
		assist_special_skill_level = 0;
		assist_friend_flag = 0;
		score_base = 0;
		fan_gauge = 0;
		replay_data = null;
		live_datetime = string.Empty;
		wear_replay = null;
	}
}
