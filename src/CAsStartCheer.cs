/*
 * Serializable bundle of the data for starting a cheer: goods, stage, checkpoints, friends,
 * rivals, player and characters. Initialize sets every field to null, and SetCheerParam copies
 * every field from another instance.
 */
using System;

[Serializable]
public class CAsStartCheer
{
	public CAsStartCheerGoodsData[]		good_data;		// ｸﾞｯｽﾞ情報ﾊﾟﾗﾒｰﾀ
	public CAsStartCheerStageData		stage_data;		// ｽﾃｰｼﾞ情報ﾊﾟﾗﾒｰﾀ
	public CAsStartCheerCheckpointData[] check_point;	// ﾁｪｯｸﾎﾟｲﾝﾄ情報ﾊﾟﾗﾒｰﾀ
	public CAsStartCheerFriendData[]	friend_data;	// ﾌﾚﾝﾄﾞ情報ﾊﾟﾗﾒｰﾀ
	public CAsStartCheerRivalData[]		rival_data;		// ﾗｲﾊﾞﾙ情報ﾊﾟﾗﾒｰﾀ
	public CAsStartCheerPlayerData		player_data;	// ﾌﾟﾚｲﾔ情報ﾊﾟﾗﾒｰﾀ
	/// <summary>
	/// CCheerParam.SetParam reads this field into its own character_data list.
	/// </summary>
	public CAsStartCheerCharacterData[]	charactar_data;	// ｷｬﾗｸﾀ情報ﾊﾟﾗﾒｰﾀ

	public CAsStartCheer()
	{
		good_data		= null;
		stage_data		= null;
		check_point		= null;
		friend_data		= null;
		rival_data		= null;
		player_data		= null;
		charactar_data	= null;
	}

	/*
	 * @fn		Initialize
	 * @brief	変数を初期化します
	 * @param	なし
	 * @return	なし
	 */
	public void Initialize()
	{
		good_data = null;
		stage_data = null;
		check_point = null;
		friend_data = null;
		rival_data = null;
		player_data = null;
		charactar_data = null;
	}

	/*
	 * @fn			SetCheerParam
	 * @brief		変数をセットします
	 * @param[in]	a_Param ｽﾀｰﾄ応援のｱﾄﾞｲﾄ情報
	 * @return		なし
	 */
	public void SetCheerParam(CAsStartCheer a_Param)
	{
		good_data = a_Param.good_data;
		stage_data = a_Param.stage_data;
		check_point = a_Param.check_point;
		friend_data = a_Param.friend_data;
		rival_data = a_Param.rival_data;
		player_data = a_Param.player_data;
		charactar_data = a_Param.charactar_data;
	}
}
