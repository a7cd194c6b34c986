/*
 * Sends one of three prebuilt requests chosen by eREQUEST_TYPE through CNetworkManager under the
 * load-now monitor, and records it in m_Request. Once m_bRequest is set, further Request calls are
 * ignored. The argument setters fill the ranking and equip requests and are meant to be called
 * before the matching Request.
 */
using UnityEngine;

public class CCostumeNewNetwork : CSceneNetworkBase
{
    private CAsGetCoordinateRequest m_ReqCoordinate = new CAsGetCoordinateRequest();
    private CEntryRankingRequest m_ReqEntryRanking = new CEntryRankingRequest();
    private CSetMainWearSetRequest m_ReqMainWearSet = new CSetMainWearSetRequest();

    public enum eREQUEST_TYPE
    {
        eREQUEST_START = 0,
        eREQUEST_RANKING,
        eREQUEST_EQUIP,
        /// <summary>
        /// Sends the same coordinate request as eREQUEST_START.
        /// </summary>
        eREQUEST_RANKING_AFTER,
    };


    void Start()
    {

    }

    void Update()
    {
        base.Update();
    }

    public override void Request(int a_Type)
    {
        // Returns without sending anything while an earlier request is still flagged.
        if (m_bRequest)
        {
            return;
        }

        switch ((eREQUEST_TYPE)a_Type)
        {
        case eREQUEST_TYPE.eREQUEST_START:
            CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqCoordinate, CNetworkMonitor.eNETWORK_NOW_TYPE.eLOAD_NOW);
            m_Request.Add(m_ReqCoordinate);
            break;
        case eREQUEST_TYPE.eREQUEST_RANKING:
            CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqEntryRanking, CNetworkMonitor.eNETWORK_NOW_TYPE.eLOAD_NOW);
            m_Request.Add(m_ReqEntryRanking);
            break;
        case eREQUEST_TYPE.eREQUEST_EQUIP:
            CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqMainWearSet, CNetworkMonitor.eNETWORK_NOW_TYPE.eLOAD_NOW);
            m_Request.Add(m_ReqMainWearSet);
            break;
        case eREQUEST_TYPE.eREQUEST_RANKING_AFTER:
            CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqCoordinate, CNetworkMonitor.eNETWORK_NOW_TYPE.eLOAD_NOW);
            m_Request.Add(m_ReqCoordinate);
            break;
        }

        m_bRequest = true;
    }

    /// <summary>
    /// Stores the coordinate id and image bytes on the ranking request used by eREQUEST_RANKING.
    /// </summary>
    public void SetEntryRankingArg(string a_usr_coordinate_id, byte[] a_image)
    {
        Debug.Log("Base64:" + a_image);

        m_ReqEntryRanking.SetArg(a_usr_coordinate_id, a_image);
    }

    /// <summary>
    /// Stores the character id and wear set number on the request sent by eREQUEST_EQUIP.
    /// </summary>
    public void SetMainWearSetArg(string a_usr_character_id, int a_wear_set_num)
    {
        m_ReqMainWearSet.SetArg(a_usr_character_id, a_wear_set_num);
    }
}
