/*
 * Collects one live's note inputs, skill-marker draws, skill state changes and per-colour judge
 * counts, and packs the three lists into one byte array for the server. The constructor calls
 * Clear, so the lists start empty and judge_count starts as all-zero arrays. Clear must run again
 * between lives, because GetInputByte writes whatever the lists hold.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// ライブ中の入力記録 (ライブ終了時にサーバーへ送る)
/// </summary>
public class CMusicSendParameter
{
	/// <summary>
	/// ノートの入力記録
	/// </summary>
	public List<CNoteParameter> input_data = new List<CNoteParameter>();

	/// <summary>
	/// スキルマーカー抽選の記録
	/// </summary>
	public List<CMarkerChangeParameter> marker_change_data = new List<CMarkerChangeParameter>();

	/// <summary>
	/// スキル状態変化の記録
	/// </summary>
	public List<CSkillParameter> skill_data = new List<CSkillParameter>();

	/// <summary>
	/// 判定数 [マーカー色][ノート種別][判定]
	/// </summary>
	public int[][][] judge_count;

	public CMusicSendParameter()
	{
		Clear();
	}

	public void Clear()
	{
		input_data.Clear();
		marker_change_data.Clear();
		skill_data.Clear();

		// The arrays are rebuilt rather than zeroed, and new int arrays start at 0. This gives
		// MARKER_MAX × eNOTES_MAX rows, each with one counter per judge up to eJUDGE.eMAX.
		judge_count = new int[CMusicDefine.MARKER_MAX][][];
		for( int i = 0; i < judge_count.Length; i++ )
		{
			judge_count[i] = new int[CMusicDefine.eNOTES.eNOTES_MAX][];
			for( int j = 0; j < judge_count[i].Length; j++ )
			{
				judge_count[i][j] = new int[(int)CMusicJudge.eJUDGE.eMAX];
			}
		}
	}

	/// <summary>
	/// 送信用のバイト列
	/// 入力数(int) + 入力記録(note_id:ushort type:byte marker:byte judge:byte touch:byte frame:uint pos_x:float pos_y:float)
	/// マーカー抽選数(int) + 記録(frame:uint note_id:ushort rand_index:uint notes_kind:uint)
	/// スキル記録数(int) + 記録(frame:uint note_id:ushort rand_index:uint skill_index:uint state:byte)
	/// </summary>
	public byte[] GetInputByte()
	{
		List<byte> data = new List<byte>();

		// Each section begins with its count as a 4-byte int from List.Count, so a reader knows
		// how many records follow. BitConverter writes in the machine's byte order.
		data.AddRange( BitConverter.GetBytes( input_data.Count ) );
		for( int i = 0; i < input_data.Count; i++ )
		{
			CNoteParameter note = input_data[i];
			data.AddRange( BitConverter.GetBytes( note.note_id ) );
			// These casts keep only the low 8 bits, so type, marker and judge must each fit in
			// 0–255 to arrive unchanged.
			data.Add( (byte)note.type );
			data.Add( (byte)note.marker );
			data.Add( (byte)note.judge );
			data.Add( (byte)( note.touch ? 1 : 0 ) );
			data.AddRange( BitConverter.GetBytes( note.frame ) );
			data.AddRange( BitConverter.GetBytes( note.pos_x ) );
			data.AddRange( BitConverter.GetBytes( note.pos_y ) );
		}

		// The sections must stay in this order (notes, marker draws, skills), since a reader can
		// only find each count by walking past the records before it.
		data.AddRange( BitConverter.GetBytes( marker_change_data.Count ) );
		for( int i = 0; i < marker_change_data.Count; i++ )
		{
			CMarkerChangeParameter marker = marker_change_data[i];
			data.AddRange( BitConverter.GetBytes( marker.frame ) );
			data.AddRange( BitConverter.GetBytes( marker.note_id ) );
			data.AddRange( BitConverter.GetBytes( marker.rand_index ) );
			data.AddRange( BitConverter.GetBytes( marker.notes_kind ) );
		}

		data.AddRange( BitConverter.GetBytes( skill_data.Count ) );
		for( int i = 0; i < skill_data.Count; i++ )
		{
			CSkillParameter skill = skill_data[i];
			data.AddRange( BitConverter.GetBytes( skill.frame ) );
			data.AddRange( BitConverter.GetBytes( skill.note_id ) );
			data.AddRange( BitConverter.GetBytes( skill.rand_index ) );
			data.AddRange( BitConverter.GetBytes( skill.skill_index ) );
			data.Add( skill.state );
		}

		return data.ToArray();
	}
}
