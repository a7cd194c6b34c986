/*
 * Asks the shop service for a key, sending only the session. On result code 10000 with a
 * CAsAndroidKey reply, its rsa_key string is handed to the shop parameters in CParamManager.
 */
using UnityEngine;
using Ucss;

/// <summary>
/// android用てすと公開鍵
/// </summary>
public class CAsAndroidKeyRequest : CRequestBase
{
    public override AMFRequest GetRequest()
    {
        object[] param = new object[] { GetSession() };
        return new AMFRequest("ShopService.getAndroidKey", param);
    }

	public override void Success(CAsResult a_result, string a_sTransactionId)
    {
        CAsAndroidKey androidKey = a_result.value as CAsAndroidKey;

        if (androidKey == null)
        {
            return;
        }

        switch (a_result.code)
        {
            case 10000:
                CMonoSingleton<CParamManager>.Instance.m_ShopParam.SetPublicKey(androidKey.rsa_key);
                    break;
            default:
                break;
        }
    }
}
