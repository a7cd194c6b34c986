/*
 * Sends the item shop's server requests. Request maps an eREQUEST_TYPE to one or more prepared
 * request objects, hands each one to CNetworkManager for the eROBBY server, and adds it to the
 * inherited m_Request list. Every call also appends the owned-item list request. While m_bRequest
 * is true, further calls return without sending anything. The Set* methods store arguments on the
 * request objects, so they must be called before the Request that sends them.
 */
using UnityEngine;

/// <summary>
/// アイテムショップ用のネットワーク
/// </summary>
public class CShopNetwork : CSceneNetworkBase
{
    /// <summary>
    /// eREQUEST_START is 0 and the other values follow from 1 to 8. Request casts its int argument
    /// to this type.
    /// </summary>
    public enum eREQUEST_TYPE
    {
        eREQUEST_START = 0,         // 開始時の通信
        eREQUEST_EXPAND_CLOSET,     // クローゼット拡張
        eREQUEST_HEAL_STAMINA,      // スタミナ回復
        eREQUEST_HEAL_STAMINA_AFTER,// スタミナ回復後
        eREQUEST_AMOUNT_THIS_MONTH, // 今月の課金額を取得
        eREQUEST_BUY_ITEM,          // アイテム購入
        eREQUEST_BUY_STONE_LIST,    // 石商品リスト取得
        eREQUEST_BUY_ITEM_LIST,    // アイテム商品リスト取得
        eREQUEST_CHECK_BUY_STONE,   // 課金チェック
    };

    /// <summary>
    /// Shared by eREQUEST_START and eREQUEST_HEAL_STAMINA_AFTER, so both resend the same request
    /// object.
    /// </summary>
    private CGetNowPlayerStatusAllRequest m_ReqPlayerStatusAll =
        new CGetNowPlayerStatusAllRequest();

    private CAsGetItemListRequest m_ReqItemList =
        new CAsGetItemListRequest();

    /// <summary>
    /// Shared by eREQUEST_START and eREQUEST_BUY_STONE_LIST.
    /// </summary>
    private CAsGetStoneSaleListRequest m_ReqStoneSaleList =
        new CAsGetStoneSaleListRequest();

    private CAsExpandClosetRequest m_ReqExpandCloset =
        new CAsExpandClosetRequest();

    private CAsHealStaminaRequest m_ReqHealStamina =
        new CAsHealStaminaRequest();

    private CAsGetAmountThisMonthRequest m_ReqAmountThisMonth =
        new CAsGetAmountThisMonthRequest();

    /// <summary>
    /// Shared by eREQUEST_START and eREQUEST_BUY_ITEM_LIST.
    /// </summary>
    private CAsGetItemStoreListRequest m_ReqItemStoreList =
        new CAsGetItemStoreListRequest();

    /// <summary>
    /// SetMstItemStoreID and SetCurrencyItemID configure this object before eREQUEST_BUY_ITEM sends
    /// it.
    /// </summary>
    private CAsBuyItemRequest m_ReqBuyItem =
        new CAsBuyItemRequest();

    private CCheckBuyStoneRequest m_ReqCheckBuyStone =
        new CCheckBuyStoneRequest();

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        base.Update();
    }

    /// <summary>
    /// ネットワークリクエスト
    /// </summary>
    public override void Request(int a_Type)
    {
        // 通信中の場合はリクエストを出さない
        if (m_bRequest == true)
        {
            // A request still in progress blocks this call, and nothing is queued for later.
            return;
        }

        // A value with no matching case sends nothing of its own but still receives the item-list
        // request below.
        switch ((eREQUEST_TYPE)a_Type)
        {
            // 通常の通信
            case eREQUEST_TYPE.eREQUEST_START:
                // Start queues three requests, and the item list below makes four, so m_Request
                // grows by 4.
                CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqPlayerStatusAll, eHttpServerType.eROBBY);
                CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqStoneSaleList, eHttpServerType.eROBBY);
                CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqItemStoreList, eHttpServerType.eROBBY);
                m_Request.Add(m_ReqPlayerStatusAll);
                m_Request.Add(m_ReqStoneSaleList);
                m_Request.Add(m_ReqItemStoreList);
                break;

            // クローゼット拡張を要求
            case eREQUEST_TYPE.eREQUEST_EXPAND_CLOSET:
                CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqExpandCloset, eHttpServerType.eROBBY);
                m_Request.Add(m_ReqExpandCloset);
                break;

            // スタミナ回復を要求
            case eREQUEST_TYPE.eREQUEST_HEAL_STAMINA:
                CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqHealStamina, eHttpServerType.eROBBY);
                m_Request.Add(m_ReqHealStamina);
                break;

            // スタミナ回復後の情報更新
            case eREQUEST_TYPE.eREQUEST_HEAL_STAMINA_AFTER:
                CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqPlayerStatusAll, eHttpServerType.eROBBY);
                m_Request.Add(m_ReqPlayerStatusAll);
                break;

            // 今月の課金額を取得
            case eREQUEST_TYPE.eREQUEST_AMOUNT_THIS_MONTH:
                CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqAmountThisMonth, eHttpServerType.eROBBY);
                m_Request.Add(m_ReqAmountThisMonth);
                break;

            // アイテム購入
            case eREQUEST_TYPE.eREQUEST_BUY_ITEM:
                CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqBuyItem, eHttpServerType.eROBBY);
                m_Request.Add(m_ReqBuyItem);
                break;

            // 石商品リスト取得
            case eREQUEST_TYPE.eREQUEST_BUY_STONE_LIST:
                CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqStoneSaleList, eHttpServerType.eROBBY);
                m_Request.Add(m_ReqStoneSaleList);
                break;

            // アイテム商品リスト取得
            case eREQUEST_TYPE.eREQUEST_BUY_ITEM_LIST:
                CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqItemStoreList, eHttpServerType.eROBBY);
                m_Request.Add(m_ReqItemStoreList);
                break;

            // 石購入チェック
            case eREQUEST_TYPE.eREQUEST_CHECK_BUY_STONE:
                CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqCheckBuyStone, eHttpServerType.eROBBY);
                m_Request.Add(m_ReqCheckBuyStone);
                break;
        }

        // 所持アイテム情報を取得
        CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqItemList, eHttpServerType.eROBBY);
        // Appended after every request type, so the owned-item data is refreshed with each call.
        m_Request.Add(m_ReqItemList);

        // Set only after everything is queued, and it blocks further calls until it is cleared.
        m_bRequest = true;
    }

    /// <summary>
    /// クローゼット拡張：パラメータセット
    /// </summary>
    public void SetExpandClosetCharacterID(string a_usr_character_id)
    {
        m_ReqExpandCloset.SetArg(a_usr_character_id, CAsExpandClosetRequest.EReqType.UsrCharacterID);
    }

    /// <summary>
    /// 消費ストーン量を設定
    /// </summary>
    public void SetHealStaminaUseStone(int a_iStoneUse)
    {
        // Stored on m_ReqHealStamina for the next eREQUEST_HEAL_STAMINA.
        m_ReqHealStamina.SetUseStone(a_iStoneUse);
    }

    /// <summary>
    /// 購入するアイテムのIDをセットする
    /// </summary>
    public void SetMstItemStoreID(string a_Param)
    {
        m_ReqBuyItem.SetMstItemStoreID(a_Param);
    }

    /// <summary>
    /// 購入する石のIDをセットする
    /// </summary>
    public void SetMstStoneStoreID(string a_Param)
    {
        // Stored on m_ReqCheckBuyStone for the next eREQUEST_CHECK_BUY_STONE.
        m_ReqCheckBuyStone.SetMstStoneStoreID(a_Param);
    }

    /// <summary>
    /// 支払額IDをセットする
    /// </summary>
    public void SetCurrencyItemID(int a_currency_item_id)
    {
        m_ReqBuyItem.SetCurrencyItemID(a_currency_item_id);
    }
}
