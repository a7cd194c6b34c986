/*
 * Plain data record of one marker draw, with no behaviour.
 */
using UnityEngine;

/// <summary>
/// スキルマーカー抽選1回分の記録 (乱数のインデックスでサーバーが同じ抽選をする)
/// </summary>
public class CMarkerChangeParameter
{
	public uint frame;
	public ushort note_id;
	public uint rand_index;
	public uint notes_kind;
}
