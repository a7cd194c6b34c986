/*
 * Checks the login bonus, copies the returned bonus entries into the login parameters and updates
 * the present count held in the notice parameters.
 */
using UnityEngine;
using Ucss;

public class CAsLoginBonusRequest : CRequestBase
{
    public CAsLoginBonusRequest() : base()
    {
    
    }

    public override AMFRequest GetRequest()
    {
        object[] pParams = new object[]{
            GetSession(),
        };

        return new AMFRequest("AccountService.checkLoginBonus", pParams, string.Empty);
    }

    public override void Success(CAsResult a_result, string a_sTransactionId)
    {
        CAsLoginBonus pAsLoginBonus = a_result.value as CAsLoginBonus;
         
        // Runs before either check, so every response, including an error code or a null value,
        // clears the stored bonus data.
        CMonoSingleton<CParamManager>.Instance.m_LoginParam.ResetLoginBonusData();
      
        if (pAsLoginBonus == null) 
        {
            return;
        }
 
        if ( a_result.code != 10000 ) 
        {
            return;
        }
        
        
        if (pAsLoginBonus.login_bonus_data_list != null)
        {
            foreach(CAsLoginBonusData objLD in pAsLoginBonus.login_bonus_data_list)
            {
                CMonoSingleton<CParamManager>.Instance.m_LoginParam.AddLoginBonusData(objLD);
            }

            // The present count is written back only when the bonus list is non-null; a reply
            // without a list leaves it unchanged.
            CAsGetNewInformation param = CMonoSingleton<CParamManager>.Instance.m_NoticeParam.GetNewNoticeParam();
            param.present_count = pAsLoginBonus.present_count;
            CMonoSingleton<CParamManager>.Instance.m_NoticeParam.SetNewNoticeParam(param);

        }
    }
}
