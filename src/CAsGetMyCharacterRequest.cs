/*
 * Fetches the player's characters, sending only the session. On code 10000 it clears the stored
 * idol parameters and adds each returned character.
 */
using UnityEngine;
using Ucss;

/// <summary>
/// アイドル一覧をとるよ
/// </summary>
public class CAsGetMyCharacterRequest : CRequestBase
{
	/// <summary>
	/// アイドル一覧取得のリクエストを作成して返す
	/// </summary>
	/// <returns>作成したアイドル一覧取得のリクエスト</returns>
    public override AMFRequest GetRequest()
    {
        object[] param = new object[] { GetSession() };
        return new AMFRequest("CharacterService.getMyCharacter", param);
    }

	/// <summary>
	/// 成功時に呼ばれる関数
	/// </summary>
	/// <returns>empty</returns>
	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
        // データ取得
        object[] values = a_result.value as object[];
        if (values == null)
        {
            // A non-array value is logged as an error and returns before the code is read, so the
            // old character list stays.
            Debug.LogError("CAsGetMyCharacterRequest:value is null!");
            return;
        }
        
        switch (a_result.code)
        {
            case 10000:          // 成功したよ
                {
                    CMonoSingleton<CParamManager>.Instance.m_IdolParam.IdolParamClear();
                    // The foreach casts each element to CAsGetMyCharacter. An empty array leaves
                    // the list cleared.
                    foreach (CAsGetMyCharacter idol in values)
                    {
                        CMonoSingleton<CParamManager>.Instance.m_IdolParam.AddIdolParam(idol);
                    }
                }
                break;

            default:
                break;
        }
	}
}
