/*
 * Sends the session and a list of IDs to the present-box check, then rebuilds local state from the
 * reply. The present list is cleared and refilled, and each returned wear item is added to the
 * costume parameters. The player data from the reply is handed to the player parameters. Wear that
 * is not a head item is also added to the local save list.
 */
using Ucss;

/// <summary>
/// プレゼントボックスをチェックするリクエスト
/// </summary>
public class CAsCheckPresentBoxRequest : CRequestBase
{
    private string[] m_sCheckIDs = null;

    /// <summary>
    /// 作成
    /// </summary>
    /// <returns></returns>
    public override AMFRequest GetRequest()
    {
        object[] param = new object[] { GetSession(), m_sCheckIDs };

        return new AMFRequest("PresentboxService.checkPresentBox", param);
    }

    /// <summary>
    /// CheckPresentBoxがほしいっていうから全部のデータ上げるね！
    /// </summary>
    public void SetArg(string[] a_sCheckIDs)
    {
        m_sCheckIDs = a_sCheckIDs;
    }

    /// <summary>
    /// PresentBoxのリスト取れたよー
    /// </summary>
    public override void Success(CAsResult a_result, string a_sTransactionId)
    {
        CAsCheckPresentBox presentbox = a_result.value as CAsCheckPresentBox;

        if (presentbox == null)
        {
            return;
        }

        // プレゼントデータを初期化
        CMonoSingleton<CParamManager>.Instance.m_PresentParam.PresentDataAllClear();

        if (presentbox.presentbox != null)
        {
            // presentデータがあるなら格納
            foreach (CAsGetPresentBox p in presentbox.presentbox)
            {
                CMonoSingleton<CParamManager>.Instance.m_PresentParam.AddPresentData(p);
            }
        }
        if (presentbox.wear_data != null)
        {
            foreach (CAsWear w in presentbox.wear_data)
            {
                // 衣装チェック
                CMonoSingleton<CParamManager>.Instance.m_CostumeParam.AddCostumeParam(w);

                CMstWear.CMstWearData tMookWear = CMonoSingleton<CTableManager>.Instance.m_MstWear.GetMstWearData(w.mst_wear_id);
                // The master wear lookup uses the ID from the reply. Head items reach only the
                // costume parameters.
                if (tMookWear.mst_wear_part_id != 1)// 頭以外の装備品
                {
                    CMonoSingleton<CParamManager>.Instance.m_LocalParam.GetSaveAddWear().Add(w);
                }
            }
        }

        CMonoSingleton<CParamManager>.Instance.m_PlayerParam.SetPresentBoxPlayer(presentbox.player_data);
    }
}
