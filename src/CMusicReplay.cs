/*
 * Records and replays a live's inputs. CReplayData is one note or skill event with its own binary
 * form. CMusicReplay is a singleton that collects events and skill triples while recording; once
 * Setup parses a byte buffer, it switches to playback and fires stored events as frames pass. The
 * buffer holds an int record count, the records, then an optional int skill count and that many
 * ints. Loading a buffer turns recording off until Reset.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CReplayData
{
	public enum ePRESS_TYPE
	{
		ePRESS,			// 押し
		eRELEASE,		// 離し
		eOUT			// 外から
	}

	public enum eSKILL_TYPE
	{
		eSPECIAL,		// スペシャルスキル
		eFRIEND			// フレンドスキル
	}

	// リプレイデータ種類
	public enum eTARGET_TYPE
	{
		eNOTE,
		eSKILL
	}

	public int id;		// 配列id
	public int frame;	// リプレイフレーム番号
	public float pos_x;	// リプレイ時のタップ座標
	public float pos_y;
	public int press_type;		// 基底クラスの引数をそのまま代入している
	public int target_type;
	public int skill_type;
	public string name;	// タップ音符の名前
	public int endIndex;

	public bool m_used;	// 再生済みフラグ

	/// <summary>
	/// Must match GetByteData: eight 4-byte fields, a 4-byte name length, then the name's UTF-8
	/// bytes. A name "N1" gives 36 + 2 = 38.
	/// </summary>
	public int GetByteSize()
	{
		int size = 0;

		size += sizeof( int );
		size += sizeof( int );
		size += sizeof( float );
		size += sizeof( float );
		size += sizeof( int );
		size += sizeof( int );
		size += sizeof( int );
		size += sizeof( int );
		size += sizeof( int ); // 文字列長
		size += System.Text.Encoding.UTF8.GetByteCount( name );
		return size;
	}

	public void SetByteData( byte[] a_data, ref int offset )
	{
		// Reads the fields in the order GetByteData writes them, with endIndex before skill_type.
		// It advances the shared offset so records can be read back to back.
		id = BitConverter.ToInt32( a_data, offset );
		offset += sizeof( int );

		frame = BitConverter.ToInt32( a_data, offset );
		offset += sizeof( int );

		pos_x = BitConverter.ToSingle( a_data, offset );
		offset += sizeof( float );

		pos_y = BitConverter.ToSingle( a_data, offset );
		offset += sizeof( float );

		press_type = BitConverter.ToInt32( a_data, offset );
		offset += sizeof( int );

		target_type = BitConverter.ToInt32( a_data, offset );
		offset += sizeof( int );

		endIndex = BitConverter.ToInt32( a_data, offset );
		offset += sizeof( int );

		skill_type = BitConverter.ToInt32( a_data, offset );
		offset += sizeof( int );

		// The name is length-prefixed UTF-8; the offset moves past its bytes.
		int size = BitConverter.ToInt32( a_data, offset );
		offset += sizeof( int );
		name = System.Text.Encoding.UTF8.GetString( a_data, offset, size );
		offset += System.Text.Encoding.UTF8.GetByteCount( name );
	}

	/// <summary>
	/// BitConverter uses the platform's byte order, so the writer and reader must share it.
	/// </summary>
	public byte[] GetByteData()
	{
		// 可変長処理
		byte[] data_id = BitConverter.GetBytes( id );
		byte[] data_frame = BitConverter.GetBytes( frame );
		byte[] data_pos_x = BitConverter.GetBytes( pos_x );
		byte[] data_pos_y = BitConverter.GetBytes( pos_y );
		byte[] data_press_type = BitConverter.GetBytes( press_type );
		byte[] data_target_type = BitConverter.GetBytes( target_type );
		byte[] data_endIndex = BitConverter.GetBytes( endIndex );
		byte[] data_skill_type = BitConverter.GetBytes( skill_type );
		byte[] data_len = BitConverter.GetBytes( System.Text.Encoding.UTF8.GetByteCount( name ) );
		byte[] data_name = System.Text.Encoding.UTF8.GetBytes( name );

		int byte_size = data_id.Length + data_frame.Length + data_pos_x.Length + data_pos_y.Length
						+ data_press_type.Length + data_target_type.Length  + data_endIndex.Length
						+ data_skill_type.Length + data_len.Length + data_name.Length;

		byte[] tmp = new byte[byte_size];

		int offset = 0;
		data_id.CopyTo( tmp, offset );
		offset += data_id.Length;

		data_frame.CopyTo( tmp, offset );
		offset += data_frame.Length;

		data_pos_x.CopyTo( tmp, offset );
		offset += data_pos_x.Length;

		data_pos_y.CopyTo( tmp, offset );
		offset += data_pos_y.Length;

		data_press_type.CopyTo( tmp, offset );
		offset += data_press_type.Length;

		data_target_type.CopyTo( tmp, offset );
		offset += data_target_type.Length;

		data_endIndex.CopyTo( tmp, offset );
		offset += data_endIndex.Length;

		data_skill_type.CopyTo( tmp, offset );
		offset += data_skill_type.Length;

		data_len.CopyTo( tmp, offset );
		offset += data_len.Length;

		data_name.CopyTo( tmp, offset );
		offset += data_name.Length;

		return tmp;
	}
	
}

public class CMusicReplay : CMonoSingleton<CMusicReplay>
{
	List<CReplayData> m_ReplayData = new List<CReplayData>();	
	/// <summary>
	/// GetSkillData index n occupies elements 3n to 3n+2.
	/// </summary>
	List<int> m_SkillData = new List<int>();			// リプレイ用のスキルデータ　0:skill_id 1:skill_level 2:mst_wear_part_id
	// 処理越し
	CMusicMainReboot m_Main;
	CMusicNoteManager m_NoteManager;
	CMusicPartsManager m_PartsManager;


	/// <summary>
	/// True after a buffer is loaded. While it is true, recording calls are ignored and
	/// GetReplayByte returns null, until Reset.
	/// </summary>
	bool m_bLoadReplay = false;

	// リセット
	public void Setup( byte[] a_data, CMusicMainReboot a_Main, CMusicNoteManager a_MusicNoteManager, CMusicPartsManager a_PartsManager  )
	{
		// Both lists are cleared before parsing, so a new buffer replaces the old data rather than
		// appending to it.
		m_ReplayData.Clear();
		m_SkillData.Clear();

		SetReplayByte( a_data );
		m_Main = a_Main;
		m_NoteManager = a_MusicNoteManager;
		m_PartsManager = a_PartsManager;
	}


	// リセット
	public void Reset( )
	{
		m_bLoadReplay = false;
		m_ReplayData.Clear();
		m_SkillData.Clear();
		m_Main = null;
		m_NoteManager = null;
		m_PartsManager = null;
	}


	

	/// <summary>
	/// Each call scans the whole list and fires every unused event whose frame is at or before
	/// a_Frame, in list order. Events that are several frames late all fire together.
	/// </summary>
	public void Replay( int a_Frame )
	{
		for (int i = 0; i < m_ReplayData.Count; i++)
		{
			if (m_ReplayData[i].m_used == false)
			{
				CReplayData param = m_ReplayData[i];

				if (param.frame <= a_Frame)
				{
					// Marked used before dispatch, so an event whose note is missing is logged
					// once and never retried.
					m_ReplayData[i].m_used = true;

					if (param.target_type == (int)CReplayData.eTARGET_TYPE.eNOTE)
					{
						CNoteButtonBase hitObj = m_NoteManager.GetButton( param.name );
						if (hitObj == null)
						{
							Debug.LogError("Not Search Hit Obj:" + param.name);
							continue;
						}
						Debug.LogWarning( i + ":" + a_Frame + ":"+ hitObj.m_RootObj.name+":" + param.press_type );
						m_Main.CallNoteFunc( hitObj, param.press_type );
					}
					else
					{
						// スキル発動
						if (param.skill_type == (int)CReplayData.eSKILL_TYPE.eSPECIAL)
						{
							m_Main.OnSkillButtonDown( m_PartsManager.GetSpecialSkill );
						}
						else
						{
							m_Main.OnSkillButtonDown( m_PartsManager.GetFriendSkill );
						}
							
					}
				}
			}
		}
	}

	public void SetReplayData(CReplayData a_data)
	{
		// Recording is ignored during playback, so the list being replayed is not extended.
		if( IsReplay() )
		return;

		m_ReplayData.Add( a_data );
	}

	public bool IsReplay()
	{
		return m_bLoadReplay;
	}


	public CReplayData GetReplayData( int a_id )
	{
		// Linear search that returns the first event with that id, or null.
		for( int i = 0; i < m_ReplayData.Count; i++ )
		{
			if( m_ReplayData[ i ].id == a_id )
			return m_ReplayData[ i ];
		}
		return null;
	}

	/// <summary>
	/// スキルデータの格納(リプレイ録用)
	/// </summary>
	/// <param name="skill_id">スキルid</param>
	/// <param name="skill_level">スキルレベル</param>
	/// <param name="mst_wear_part_id">スキルのパーツid</param>
	public void SetSkillData( int skill_id, int skill_level, int mst_wear_part_id )
	{
		if( IsReplay() )
		return;

		m_SkillData.Add( skill_id );
		m_SkillData.Add( skill_level );
		m_SkillData.Add( mst_wear_part_id );
	}

	/// <summary>
	/// リプレイ時に使用するスキルのステータスをインデックスで取得(id, level, wear_part_id)
	/// </summary>
	/// <param name="a_index"></param>
	/// <returns></returns>
	public List<int> GetSkillData(int a_index)
	{
		// Example: with 6 stored values, index 1 returns elements 3, 4 and 5, and index 2 returns
		// null.
		if( a_index < 0 ||
		    a_index * 3 >= m_SkillData.Count )
		{
			return null;
		}

		List<int> data = new List<int>();
		data.Add( m_SkillData[ a_index * 3 ] );
		data.Add( m_SkillData[ a_index * 3 + 1 ] );
		data.Add( m_SkillData[ a_index * 3 + 2 ] );

		return data;
	}



	private void SetReplayByte( byte[] a_data )
	{
		byte[] data = a_data;

		int offset = 0;

		// リプレイデータ数を取得
		int byte_number = BitConverter.ToInt32( data, offset );
		offset += sizeof( int );

		// リプレイデータ数*構造体サイズ分を切り取り、リスト化
		for( int i = 0; i < byte_number; i++ )
		{
			CReplayData replay = new CReplayData();
			replay.SetByteData( data, ref offset );
			m_ReplayData.Add( replay );
		}

		// バージョンアップしてるときのみ
		if( offset < data.Length )
		{
			// スキルの格納数読み込み
			byte_number = BitConverter.ToInt32( data, offset );
			offset += sizeof( int );

			// 格納数読み込み
			for( int i = 0; i < byte_number; i++ )
			{
				int skill_param = BitConverter.ToInt32( data, offset );
				offset += sizeof( int );
				m_SkillData.Add( skill_param );
			}
		}

		m_bLoadReplay = true;
	}

	// 出来たbyteを渡す
	public byte[] GetReplayByte()
	{
		byte[] data = null;

		// Returns null during playback.
		if( IsReplay() )
		return data;

		// データぶんのサイズを計算
		int byte_size = 0;
		// The total size is 4 bytes for the record count, plus each record's own size, plus 4 for
		// the skill count, plus 4 per skill value. Example: two 38-byte records and three skill
		// values give 4 + 76 + 4 + 12 = 96.
		for( int i = 0; i < m_ReplayData.Count; i++ )
		{
			byte_size += m_ReplayData[ i ].GetByteSize();
		}
		// 情報数
		byte[] data_size = BitConverter.GetBytes( m_ReplayData.Count );
		byte_size += data_size.Length;

		// スキルデータの格納数
		byte[] skill_data_size = BitConverter.GetBytes( m_SkillData.Count );
		byte_size += skill_data_size.Length;

		// intの値分
		if( m_SkillData.Count > 0 ) {
			byte[] skill_data = BitConverter.GetBytes( m_SkillData[ 0 ] );
			byte_size += skill_data.Length * m_SkillData.Count;
		}

		int offset = 0;

		// 初期化
		data = new byte[ byte_size ];
		data_size.CopyTo( data, offset );
		offset += data_size.Length;

		for( int i = 0; i < m_ReplayData.Count; i++ )
		{
			byte[] replay_byte = m_ReplayData[ i ].GetByteData();
			replay_byte.CopyTo( data, offset );
			offset += replay_byte.Length;
		}

		// 以下スキルデータ
		skill_data_size.CopyTo( data, offset );
		offset += data_size.Length;

		for( int i = 0; i < m_SkillData.Count; i++ )
		{
			byte[] skill_param_byte = BitConverter.GetBytes( m_SkillData[ i ] );
			skill_param_byte.CopyTo( data, offset );
			offset += skill_param_byte.Length;
		}


		return data;
	}
}
