/*
 * A plain data holder with nine public fields and no methods; callers fill and read each value
 * directly.
 */
using UnityEngine;

/// <summary>
/// ノート1回分の入力記録 (ライブ終了時にサーバーへ送る)
/// </summary>
public class CNoteParameter
{
	public ushort note_id;
	public string name;
	public int type;
	public int marker;
	public int judge;
	public uint frame;
	public float pos_x;
	public float pos_y;
	public bool touch;
}
