/*
 * Save data that carries a live's state: the selection IDs, the running score and combo, the
 * random state, note animation snapshots and a send buffer whose bytes GetInputByte returns. The
 * constructor calls Clear, and that call is what makes every list field non-null. RecoveryInit
 * resets only the playback progress and keeps the song choice, assist settings and collected
 * checkpoint data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//============================================================================
//　音楽データ(演奏情報引き継ぎ用)
//============================================================================
public class CMusicParameter : CSaveParameter
{
    public String log_live_id = "0";     //Idフォルダのファイル名　何回もやり直してもnullにならないからここで持つ

    public int mst_music_id = 0;                //選択曲ID
    public int mst_style_id = 0;                //選択スタイルID
    public int mst_rhythm_difficulty_id = 0;    //選択難易度ID

    public float score = 0f;
    public int combo = 0;
    public int max_combo = 0;
    public float gauge = 0.0f;
    public float m_time = 0.0f;
    public int m_RandIndex = 0;
    public int m_Seed = 0;

    public bool m_isLive;

	/// <summary>
	/// Clear leaves this field, the other assist_* fields, score_base, m_Seed and
	/// m_bAssistFriendFlag as they are.
	/// </summary>
	public int assist_special_skill_id = 0;
	public int assist_special_skill_level = 0;
	public int assist_mst_character_id = 0;
	public int score_base = 0;

    /// <summary>
    /// Clear sets this to -1, while the field initializer gives 0.
    /// </summary>
    public int m_SelectWearSetNum = 0;          //装備セットのインデックス（0-2）
	
	/// <summary>
	/// The initializer gives null, but the constructor's call to Clear replaces it with "0".
	/// </summary>
	public string  m_AssistUserID = null;	     //サポートフレンドのID
	public bool    m_bAssistFriendFlag = false;     //サポートフレンドかどうか

	public int mst_stage_id = 0;

	public bool m_bEndLive = false;
	public bool m_bMVPFlg = false;

	public List<CScoreListData> m_ScoreListData;	//各チェックポイントを通過した時にスコアを入れておく

	public List<CUseItemListData> m_UseItemListData; //使用したアイテムの量 
	
	//リトライの時に追加パフォーマンスでも、サーバーに送る時でも使う
	public bool m_bRetireFlg;//追加パフォーマンスのリタイアフラグ

    public List<CNoteAnimParameter> note_anim_data;
    public List<CSSNoteAnimParameter> note_ss_data;

    public CMusicSendParameter m_SendParameter;
    public float m_PrevTime;
    public List<CPrevNoteData> m_PrevNote;

	public CMusicParameter() 
    {
        Clear();
    }

    /// <summary>
    /// Keeps the music, style, difficulty and stage IDs, along with gauge, seed, assist data, score
    /// list and item list. It relies on the lists being non-null, which the constructor's Clear
    /// arranges for a new instance.
    /// </summary>
    public void RecoveryInit()
    {
        score = 0;
        combo = 0;
        max_combo = 0;
        m_time = 0;
        m_RandIndex = 0;
        note_anim_data.Clear();
        note_ss_data.Clear();
        m_SendParameter.Clear();
        m_PrevTime = 0;
        m_PrevNote.Clear();
		m_bRetireFlg = false;
    }
    
    public byte[] GetInputByte()
    {
        return m_SendParameter.GetInputByte();
    }
    
    public void Clear()
    {
        log_live_id = "0";

        mst_music_id = 0;
        mst_style_id = 0;
        mst_rhythm_difficulty_id = 0;

        score = 0;
        combo = 0;
        max_combo = 0;
        gauge = 0.0f;
        m_time = 0.0f;
        m_RandIndex = 0;
        m_SelectWearSetNum = -1;
		
		m_AssistUserID = "0";
		m_bEndLive = false;
        // Each stored animation's layer list is emptied before the outer list. Existing lists are
        // cleared in place rather than replaced, so any reference to them held elsewhere sees them
        // empty.
        if (note_anim_data != null) {
            for (int i = 0; i < note_anim_data.Count; i++) {
                note_anim_data[i].layer.Clear();
            }
            note_anim_data.Clear();
        } else {
            note_anim_data = new List<CNoteAnimParameter>();
        }
        if(note_ss_data != null) {
            note_ss_data.Clear();
        } else {
            note_ss_data = new List<CSSNoteAnimParameter>();
        }
        m_PrevTime = 0;
        if (m_PrevNote != null) {
            m_PrevNote.Clear();
        } else {
            m_PrevNote = new List<CPrevNoteData>();
        }
        if (m_SendParameter != null) {
            m_SendParameter.Clear();
        } else {
            m_SendParameter = new CMusicSendParameter();
        }

        m_isLive = false;

        mst_stage_id = 0;
        if(m_ScoreListData != null )
        {
            m_ScoreListData.Clear();
        }
        else{
            m_ScoreListData = new List<CScoreListData>();
        }

        if(m_UseItemListData != null)
        {
            m_UseItemListData.Clear();
        }
        else
        {
            m_UseItemListData = new List<CUseItemListData>();
        }
        m_bMVPFlg = false;
        m_bRetireFlg = false;
    }
}
