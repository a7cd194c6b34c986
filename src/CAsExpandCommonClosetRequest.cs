/*
 * Sends only the session to the common-closet expand call. On code 10000 with a
 * CAsExpandCommonCloset reply, it passes that reply to the player parameters.
 */
using UnityEngine;
using Ucss;

/// <summary>
/// ライブ共有衣装拡張数更新
/// </summary>
public class CAsExpandCommonClosetRequest : CRequestBase
{
	/// <summary>
	/// ライブ共有衣装拡張数の更新
	/// </summary>
	/// <returns>作成したリクエスト</returns>
	public override AMFRequest GetRequest()
	{
		object[] param = new object[] { 
			GetSession(),
		};

		return new AMFRequest("PlayerService.expandCommonCloset", param);
	}

	/// <summary>
	/// 完了したときに呼ばれる関数
	/// </summary>
	/// <param name="a_result">成功したときに送られるパケット</param>
	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		// Any other reply type makes Success return before the code is checked.
		CAsExpandCommonCloset expandCloset = a_result.value as CAsExpandCommonCloset;

		if (expandCloset == null)
		{
			return;
		}

		switch (a_result.code)
		{
			case 10000:
				// リクエスト成功
				CMonoSingleton<CParamManager>.Instance.m_PlayerParam.SetExpandCommonClosetData(expandCloset);
				break;

			default:
				break;
		}

	}
}
