/*
 * A plain record of five public fields with no behaviour of its own.
 */
using UnityEngine;

/// <summary>
/// スキル状態変化1回分の記録
/// </summary>
public class CSkillParameter
{
	public uint frame;
	public ushort note_id;
	public uint rand_index;
	public uint skill_index;
	public byte state;
}
