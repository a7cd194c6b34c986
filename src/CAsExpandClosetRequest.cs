using UnityEngine;
using Ucss;

/// <summary>
/// クローゼット拡張数更新
/// </summary>
public class CAsExpandClosetRequest : CRequestBase
{
	/// <summary>
	/// Also used in Success as the key under which the result is stored.
	/// </summary>
	string usr_character_id;//	STRING	ユーザのキャラクターID
	int expand_num;//			INT	拡張数

	/// <summary>
	/// SetArgの第2引数で、拡張数の代わりにキャラクターIDだけを渡すことを示す
	/// </summary>
	public enum EReqType
	{
		UsrCharacterID,
	}

	/// <summary>
	/// クローゼット拡張数の更新
	/// </summary>
	/// <returns>作成したリクエスト</returns>
	public override AMFRequest GetRequest()
	{
		object[] param = new object[] { 
			GetSession(),
					 usr_character_id,
					 expand_num
		};
		return new AMFRequest("CharacterService.expandCloset", param);
	}

	/// <summary>
	/// 必要な値をセットする
	/// </summary>
	/// <param name="a_usr_character_id">ユーザのキャラクターID</param>
	/// <param name="a_expand_num">拡張数</param>
	public void SetArg(string a_usr_character_id, int a_expand_num)
	{
		usr_character_id = a_usr_character_id;
		expand_num = a_expand_num;
	}

	/// <summary>
	/// キャラクターIDだけを指定する(ショップ): 拡張数は1
	/// </summary>
	public void SetArg(string a_usr_character_id, EReqType a_eType)
	{
		SetArg(a_usr_character_id, 1);
	}

	/// <summary>
	/// 完了したときに呼ばれる関数
	/// </summary>
	/// <param name="a_result">成功したときに送られるパケット</param>
	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		CAsExpandCloset expandCloset = a_result.value as CAsExpandCloset;

		if (expandCloset == null)
		{
			return;
		}

		switch (a_result.code)
		{
			case 10000:
				// リクエスト成功
				CMonoSingleton<CParamManager>.Instance.m_IdolParam.SetExpandClosetData(usr_character_id, expandCloset);
				break;

			default:
				break;
		}

	}
}
