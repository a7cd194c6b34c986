/*
 * Fetches the friend list, sending only the session. On code 10000 it clears the stored friends
 * and adds each returned one to the friend parameters.
 */
using UnityEngine;
using Ucss;

public class CAsGetMyFriendRequest : CRequestBase
{
    /// <summary>
    /// フレンド一覧取得のリクエストを作成して返す
    /// </summary>
    /// <returns>作成したやつ</returns>
    public override AMFRequest GetRequest()
    {
        object[] param = new object[] { GetSession() };
        return new AMFRequest("FriendService.getMyFriend", param);
    }
    
	/// <summary>
	/// 帰ってきた時の処理
	/// </summary>
	/// <returns>empty</returns>
	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
        // データ取得
        object[] values = a_result.value as object[];


        switch (a_result.code)
        {
            case 10000:
                {
                    CMonoSingleton<CParamManager>.Instance.m_FriendParam.ClearMyFriendData();
                    // The clear runs before the null check, so a 10000 reply with no array means
                    // no friends are stored. Any other code leaves the list untouched.
                    if (values != null)
                    {
                        foreach (CAsGetMyFriend myFriend in values)
                        {
                            CMonoSingleton<CParamManager>.Instance.m_FriendParam.AddMyFriendData(myFriend);
                        }
                    }
                }
                break;

            default:
                break;
        }
	}
}
