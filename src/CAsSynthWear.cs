/*
 * Serializable result of a wear enhancement: coins held, an enhancement flag, the experience still
 * needed, the before-and-after state, and the wear, wear set and material lists.
 */
using System;

[Serializable]
public class CAsSynthWear
{
	public int coin_num;							// 所持ｺｲﾝ数
	public int synth_flg;							// 強化ﾌﾗｸﾞ
	public int next_experience;						// 次の経験値まであと
	public CAsSynthState		after_synth_state;		// 強化後への変化
	public CAsWear[]			wear_list;				// 服一覧
	public CAsWearSet[]			wear_set_list;			// 服ｾｯﾄ一覧
	public CAsMaterialWithWearColor[] material_list;	// 素材一覧

	public CAsSynthWear()
	{
		coin_num = 0;
		synth_flg = 0;
		next_experience = 0;
		after_synth_state = null;
		wear_list = null;
		wear_set_list = null;
		material_list = null;
	}
}
