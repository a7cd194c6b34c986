/*
 * Holds cheer data as lists instead of the arrays that CAsStartCheer uses, plus the cheer result.
 * The constructor leaves every field null, so Initialize or SetParam(CAsStartCheer) must run
 * before the lists are used. SetParam(CAsStartCheer) calls Initialize itself, while
 * SetParam(CAsEndCheer) only replaces the result.
 */
using System.Collections.Generic;

public class CCheerParam
{
	public List<CAsStartCheerGoodsData>			good_data;		// ｸﾞｯｽﾞ情報ﾊﾟﾗﾒｰﾀ
	public CAsStartCheerStageData				stage_data;		// ｽﾃｰｼﾞ情報ﾊﾟﾗﾒｰﾀ
	public List<CAsStartCheerCheckpointData>	check_point;	// ﾁｪｯｸﾎﾟｲﾝﾄ情報ﾊﾟﾗﾒｰﾀ
	public List<CAsStartCheerFriendData>		friend_data;	// ﾌﾚﾝﾄﾞ情報ﾊﾟﾗﾒｰﾀ
	public List<CAsStartCheerRivalData>			rival_data;		// ﾗｲﾊﾞﾙ情報ﾊﾟﾗﾒｰﾀ
	public CAsStartCheerPlayerData				player_data;	// ﾌﾟﾚｲﾔ情報ﾊﾟﾗﾒｰﾀ
	public List<CAsStartCheerCharacterData>		character_data;	// ｷｬﾗｸﾀ情報ﾊﾟﾗﾒｰﾀ

	public CAsEndCheer	end_cheer;								// 結果情報

	public CCheerParam()
	{
	}

	/*
	 * @fn		Initialize
	 * @brief	変数を初期化します
	 * @param	なし
	 * @return	なし
	 */
	public void Initialize()
	{
		good_data = new List<CAsStartCheerGoodsData>();
		stage_data = new CAsStartCheerStageData();
		check_point = new List<CAsStartCheerCheckpointData>();
		friend_data = new List<CAsStartCheerFriendData>();
		rival_data = new List<CAsStartCheerRivalData>();
		player_data = new CAsStartCheerPlayerData();
		character_data = new List<CAsStartCheerCharacterData>();

		end_cheer = new CAsEndCheer();
	}

	/*
	 * @fn			SetParam
	 * @brief		変数をセットします
	 * @param[in]	a_param ｽﾀｰﾄ応援のｱﾄﾞｲﾄ情報
	 * @return		なし
	 */
	public void SetParam( CAsStartCheer a_param )
	{
		// Initialize builds new lists, so entries from an earlier call are dropped rather than
		// added to, and end_cheer is reset.
		Initialize();

		if( a_param.good_data != null )			good_data.AddRange( a_param.good_data );
		// Single objects are taken as they are and become null when the source field is null. A
		// null source array only leaves its list empty.
		stage_data = a_param.stage_data;
		if( a_param.check_point != null )		check_point.AddRange( a_param.check_point );
		if( a_param.friend_data != null )		friend_data.AddRange( a_param.friend_data );
		if( a_param.rival_data != null )		rival_data.AddRange( a_param.rival_data );
		player_data = a_param.player_data;
		if( a_param.charactar_data != null )	character_data.AddRange( a_param.charactar_data );
	}

	public void SetParam( CAsEndCheer a_param )
	{
		end_cheer = a_param;
	}
}
