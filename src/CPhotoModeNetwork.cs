/*
 * Sends the photo-mode server calls: fetching the photo background, saving a coordinate, and
 * entering a ranking with or without saving. Each call has one request object, created with the
 * component and reused, so its Set...Arg method must fill it before Request is called with the
 * matching type. Request hands the object to the shared CNetworkManager, records it in the
 * inherited m_Request list and raises the inherited m_bRequest flag, which blocks further sends
 * while it stays set.
 */
using UnityEngine;

public class CPhotoModeNetwork : CSceneNetworkBase
{
    /// <summary>
    /// Request casts its int argument to this enum, so the numeric values 0 to 3 are what callers
    /// pass; reordering the members changes which request a given int sends.
    /// </summary>
    public enum eREQUEST_TYPE
    {
        eREQUEST_START = 0,
        eREQUEST_COORDINATE,
        eREQUEST_ENTRY_RANKING,
        eREQUEST_ENTRY_RANKING_WITH_SAVE,
    }

    /// <summary>
    /// Each request kind has one instance that lives as long as the component, so setting new
    /// arguments overwrites whatever an earlier send used.
    /// </summary>
    private CSaveCoordinateRequest m_ReqSaveCoordinate = new CSaveCoordinateRequest();
    private CEntryRankingRequest   m_ReqEntryRanking   = new CEntryRankingRequest();
    private CAsGetPhotoBackgroundRequest m_ReqPhotoBG = new CAsGetPhotoBackgroundRequest();
    private CEntryRankingWithSaveRequest m_ReqEntryRankingWithSave = new CEntryRankingWithSaveRequest();

    //=========================================================================
    /*
        <summary>
        <para>初期化処理</para>
        </summary>
    */
    //-------------------------------------------------------------------------
    void Start()
    {
    }

    //=========================================================================
    /*
        <summary>
        <para>更新処理</para>
        </summary>
    */
    //-------------------------------------------------------------------------
    void Update()
    {
        base.Update();
    }

    //=========================================================================
    /*
        <summary>
        <para>リクエスト送信</para>
        <param name="a_iType">メソッドタイプ</param>
        </summary>
    */
    //-------------------------------------------------------------------------
    public override void Request(int a_iType)
    {
        // リクエスト中なら処理を抜ける
        if (m_bRequest)
        {
            // A call made while a send is outstanding is dropped rather than queued, so the caller
            // must call again once the flag clears.
            return;
        }

        // リクエストの種類を選択
        switch ((eREQUEST_TYPE)a_iType)
        {
            case eREQUEST_TYPE.eREQUEST_START:
                {   // 初期化処理
                    CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqPhotoBG, CNetworkManager.eHTTP_WWW_REQUEST.ENCODE_UTF8);
                    // Every case hands the object to the network manager first and then records it
                    // in the inherited list.
                    m_Request.Add(m_ReqPhotoBG);
                    break;
                }
            case eREQUEST_TYPE.eREQUEST_COORDINATE:
                {   // コーデ保存
                    CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqSaveCoordinate, CNetworkManager.eHTTP_WWW_REQUEST.ENCODE_UTF8);
                    m_Request.Add(m_ReqSaveCoordinate);
                    break;
                }
            case eREQUEST_TYPE.eREQUEST_ENTRY_RANKING:
                {   // ランキングエントリー
                    CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqEntryRanking, CNetworkManager.eHTTP_WWW_REQUEST.ENCODE_UTF8);
                    m_Request.Add(m_ReqEntryRanking);
                    break;
                }
            case eREQUEST_TYPE.eREQUEST_ENTRY_RANKING_WITH_SAVE:
                {   // ランキングエントリー
                    CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqEntryRankingWithSave, CNetworkManager.eHTTP_WWW_REQUEST.ENCODE_UTF8);
                    m_Request.Add(m_ReqEntryRankingWithSave);
                    break;
                }

        }
        // リクエスト中にする
        m_bRequest = true;
    }

    public void SetEntryRankingWithSaveArg(string a_usr_coordinate_id, int mst_character_id, int mst_class_id, string[] a_usr_wear_id_list, byte[] a_image)
    {
        // Fills the object sent by type 3, so call this before Request(3).
        m_ReqEntryRankingWithSave.SetArg(a_usr_coordinate_id, mst_character_id, mst_class_id, a_usr_wear_id_list, a_image);
    }

    public void SetEntryRankingArg(string a_usr_coordinate_id, byte[] a_image)
    {
        Debug.Log("[SetEntryRankingArg] Base64:" + a_image);
        
        // Fills the object sent by type 2, so call this before Request(2).
        m_ReqEntryRanking.SetArg(a_usr_coordinate_id, a_image);
    }

    public void SetSaveCoordinateArg(string usr_coordinate_id, int mst_character_id, int mst_class_id, string[] a_usr_wear_id_list)
    {
        // Fills the object sent by type 1, so call this before Request(1).
        m_ReqSaveCoordinate.SetArg(usr_coordinate_id, mst_character_id, mst_class_id, a_usr_wear_id_list);
    }
}
