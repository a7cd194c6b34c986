/*
 * Serializable result of selling wear: coin, crumb and free stone counts, plus wear, wear set and
 * material lists, all of them arrays that start null.
 */
using System;

[Serializable]
public class CAsSellWear
{
	public int coin_num;							// 所持ｺｲﾝ数
	public int stone_crumb_num;						// 所持ｳﾛｺの欠片数
	public int free_stone_num;						// 無料ｳﾛｺ数
	public CAsWear[] wear_list;						// 服一覧
	public CAsWearSet[] wear_set_list;				// 服ｾｯﾄ一覧
	public CAsMaterialWithWearColor[] material_list;	// 素材一覧

	public CAsSellWear()
	{
		coin_num = 0;
		stone_crumb_num = 0;
		free_stone_num = 0;
		wear_list = null;
		wear_set_list = null;
		material_list = null;
	}
}
