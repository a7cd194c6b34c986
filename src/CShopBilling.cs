/*
 * Runs Google Play in-app billing as three step machines that are polled each frame:
 * initialisation, purchase and restore. A public Start* call sets m_iProgress only while idle.
 * Update then runs the matching Func* every frame, and that method moves m_iSubProgress forward
 * until it returns true, when the object goes idle again. The billing event handlers only record
 * m_Response, m_Error and the inventory lists, and the steps poll those values. A bought receipt
 * is written to the user save data before it is consumed and reported to the server through
 * m_ReqBuyStone, and it is cleared only after WaitNetwork ends, so FuncRestore can resend a
 * receipt that was left behind.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ショップ課金
/// </summary>
public class CShopBilling : MonoBehaviour 
{
    /// <summary>
    /// Error kinds that the billing handlers leave in m_Error. eNONE is -1, so the real errors
    /// start at 0 and eMAX equals their count, which is 5.
    /// </summary>
    public enum eERROR
    {
        eNONE = -1,
        eCANT_BUY = 0, // Google側のAPIが使えない
        eLIST,         // 課金アイテムリスト取得失敗
        eFAILURE,      // 購入NG
        eCANCEL,       // 購入キャンセル
        eCONSUME,      // 消費失敗
        eMAX           // エラーの数
    };

    /// <summary>
    /// Top-level process, held in m_iProgress as an int. eNONE means idle, and Update puts it back
    /// whenever a Func* step machine reports that it has finished.
    /// </summary>
    enum ePROG
    {
        eNONE = 0,
        eINIT,
        ePURCHASE,
        eRESTORE,
        eMAX
    };

	/// <summary>
	/// Every billing callback sets this to true except purchase success and the
	/// awaiting-verification event. Each step clears it just before an IAB call and then waits for
	/// it to change.
	/// </summary>
	private bool m_Response = false;
    /// <summary>
    /// Holds the outcome of the latest IAB call. It is reset together with m_Response and kept
    /// after a step machine stops, so GetError can report why the machine stopped.
    /// </summary>
    private eERROR m_Error = eERROR.eNONE;
    private int m_iProgress = (int)ePROG.eNONE;          // プロセス
    /// <summary>
    /// Step index inside the current Func*. It is reset to 0 both when a process starts and when it
    /// finishes.
    /// </summary>
    private int m_iSubProgress = 0;                      // プロセス補間用

    /// <summary>
    /// Product id of the item being bought. purchaseSucceededEvent saves it as store_type, and it
    /// is cleared once the server report has completed.
    /// </summary>
    private string m_iSelectString = string.Empty;       // 選択したアイテム
    /// <summary>
    /// Index into the shop param's stone sale list. FuncPurchase step 0 reads it to find the
    /// product id.
    /// </summary>
    private int m_iSelectNum = 0;                        // 選択したアイテム

    /// <summary>
    /// Step of WaitNetwork. Step 0 waits for m_NowReq to end, and step 1 waits for
    /// CNetworkErrorManager to finish.
    /// </summary>
    private int m_iNetworkProgress = 0;                  // ネットワークプロセス補間用
    private CRequestBase m_NowReq = null;                // ネットワークプロセス中の通信機能

    /// <summary>
    /// Unconsumed purchases and product details from the last successful inventory query. The
    /// success handler replaces these list objects with the ones it receives.
    /// </summary>
    private List<GooglePurchase> m_Purchases = new List<GooglePurchase>();
    private List<GoogleSkuInfo>  m_Products  = new List<GoogleSkuInfo>();

    /// <summary>
    /// Reused for every receipt report. Consume success, init cleanup and restore each set a
    /// receipt and signature on it, then send it through StartNetwork.
    /// </summary>
    private CAsBuyStoneRequest    m_ReqBuyStone    = new CAsBuyStoneRequest();
    private CAsAndroidKeyRequest  m_ReqAndroidKey  = new CAsAndroidKeyRequest();

    static Dictionary<string, int> s_ProductTable;

    /// <summary>
    /// Handlers are attached here and detached in OnDisable, so billing callbacks reach this object
    /// only while it is enabled.
    /// </summary>
    void OnEnable()
    {
        // Listen to all events
        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }


    void OnDisable()
    {
        // Remove all event handlers
        GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;

        // Releases the billing service binding on disable. OnApplicationQuit does the same when
        // the application quits.
        GoogleIAB.unbindService();
    }

    void OnApplicationQuit()
    {
        Debug.Log("CShopBilling:Destroy");
        GoogleIAB.unbindService();
    }

    void Update()
    {
        // Each Func* returns true when it is done, whether it succeeded or failed. After that the
        // outcome is visible only through m_Error.
        switch ((ePROG)m_iProgress)
        {
            case ePROG.eNONE:
                break;

            case ePROG.eINIT:
                if (FuncInit() == true)
                {
                    m_iProgress = 0;
                    m_iSubProgress = 0;
                }
                break;

            case ePROG.ePURCHASE:
                if (FuncPurchase() == true)
                {
                    m_iProgress = 0;
                    m_iSubProgress = 0;
                }
                break;

            case ePROG.eRESTORE:
                if (FuncRestore() == true)
                {
                    m_iProgress = 0;
                    m_iSubProgress = 0;
                }
                break;
        }
    }

    /// <summary>
    /// 通信機能開始
    /// </summary>
    private void StartNetwork(CRequestBase a_Req)
    {
        // Stores the request for WaitNetwork and resets its step, so that a retry restarts polling
        // from step 0. It does not wait for any earlier request to end.
        m_NowReq = a_Req;
        m_iNetworkProgress = 0;

        // 通信開始
        CMonoSingleton<CNetworkManager>.Instance.Request(m_NowReq, eHttpServerType.eROBBY);
    }

    /// <summary>
    /// 全通信終了待ち
    /// </summary>
    private bool WaitNetwork()
    {
        // Must follow StartNetwork, because it reads m_NowReq. It returns true when the status is
        // 10000 and also when the error manager ends with an empty retry list. Callers therefore
        // carry on, and clear the saved receipt, in both cases.
        switch (m_iNetworkProgress)
        {
            case 0:
                if (m_NowReq.IsRequestEnd())
                {
                    // Any status code other than 10000 is handed to the error manager, which
                    // decides whether a retry follows.
                    if (m_NowReq.GetStatusCode() == 10000)
                    {
                        // 成功したので終了
                        m_NowReq = null;
                        m_iNetworkProgress = 0;
                        return true;
                    }
                    else
                    {
                        // 失敗したのでエラー処理
                        CMonoSingleton<CNetworkErrorManager>.Instance.Add(m_NowReq);
                        m_iNetworkProgress++;
                    }
                }
                break;

            case 1:
                if (CMonoSingleton<CNetworkErrorManager>.Instance.IsEnd())
                {
                    // A non-empty retry list resends the same request object, and StartNetwork
                    // puts this machine back to step 0.
                    if (CMonoSingleton<CNetworkErrorManager>.Instance.GetRetryList().Count > 0)
                    {
                        // リトライ
                        StartNetwork(m_NowReq);
                    }
                    else
                    {
                        // 終了
                        m_NowReq = null;
                        m_iNetworkProgress = 0;
                        return true;
                    }
                }
                break;
        }
        return false;
    }

    /// <summary>
    /// 初期化
    /// </summary>
    /// <returns></returns>
    private bool FuncInit()
    {
        // Fetches the key and starts the billing service. It then queries the store for every
        // product on the stone sale list and consumes any purchases still unconsumed, reporting
        // them to the server. Any failure returns true at once with m_Error set.
        CShopParam shopParam = CMonoSingleton<CParamManager>.Instance.m_ShopParam;

        switch (m_iSubProgress)
        {
            // Google Play通信用のAndroidKeyを取得
            case 0:

                // With no stone products there is nothing to query, so init finishes before making
                // any network or billing call.
                if (shopParam.GetStoneSaleListDataMax() == 0)
                {
                    return true;
                }

                // 通信開始
                StartNetwork(m_ReqAndroidKey);
                m_iSubProgress++;
                break;

            // 通信が終わったらCV登録
            case 1:
                if (WaitNetwork() == false)
                {
                    break;
                }

                m_Response = false;
                m_Error = eERROR.eNONE;
                // The public key is read from the shop param after m_ReqAndroidKey has finished.
                // The reply arrives as either billingSupportedEvent or billingNotSupportedEvent.
                GoogleIAB.init(CMonoSingleton<CParamManager>.Instance.m_ShopParam.GetPublicKey());
                m_iSubProgress++;
                break;

            // 終了待ち
            case 2:
                if (m_Response == false)
                {
                    break;
                }
                if (m_Error != eERROR.eNONE)
                {
                    return true;    // 失敗
                }
                m_iSubProgress++;
                break;

            // ストアに未消費の商品がないか確認
            case 3:
                m_Response = false;
                m_Error = eERROR.eNONE;
                {
                    // Queries every product id on the sale list. On success the handler stores
                    // both the unconsumed purchases and the product details, which GetProductData
                    // reads later.
                    string[] list = new string[shopParam.GetStoneSaleListDataMax()];
                    for (int i = 0; i < shopParam.GetStoneSaleListDataMax(); i++)
                    {
                        list[i] = shopParam.GetStoneSaleListData(i).product_id;
                    }
                    GoogleIAB.queryInventory(list);
                }
                m_iSubProgress++;
                break;

            // 終了待ち
            case 4:
                if (m_Response == false)
                {
                    break;
                }
                if (m_Error != eERROR.eNONE)
                {
                    return true;    // 失敗
                }
                // An empty purchase list means no earlier purchase was left unconsumed, so init is
                // complete.
                if (m_Purchases.Count == 0)
                {
                    return true;        // 完了したのでおわり
                }
                m_iSubProgress++;
                break;

            // 未消費の商品があったので消費させる
            case 5:
                m_Response = false;
                m_Error = eERROR.eNONE;
                {
                    string[] list = new string[m_Purchases.Count];
                    for (int i = 0; i < m_Purchases.Count; i++)
                    {
                        list[i] = m_Purchases[i].productId;
                    }
                    // Each consumed product fires consumePurchaseSucceededEvent, which starts a
                    // receipt report. The first response is enough to release step 6.
                    GoogleIAB.consumeProducts(list);
                }
                m_iSubProgress++;
                break;

            // 終了待ち
            case 6:
                // This step first waits for the billing reply and then for the receipt report that
                // consume success started. A consume failure returns with m_Error set before any
                // network wait.
                if (m_Response == false)
                {
                    break;
                }
                if (m_Error != eERROR.eNONE)
                {
                    return true;    // 失敗
                }

                // 通信終了待ち
                if (WaitNetwork() == false)
                {
                    break;
                }

                // store_type is read from save data here, and this init pass does not write it.
                // The value sent is therefore whatever an earlier purchase saved.
                SetPartyTrack();
                // Empty strings clear the saved receipt, so CheckStoreData later finds nothing to
                // restore.
                SaveStoreData(string.Empty, string.Empty, string.Empty, string.Empty);
                m_iSelectString = string.Empty;
                return true;
        }
        return false;
    }

    /// <summary>
    /// 購入
    /// </summary>
    /// <returns></returns>
    private bool FuncPurchase()
    {
        // Buys the sale-list entry at m_iSelectNum in three steps: start the purchase, wait for
        // the consume callback, then wait for the receipt report.
        CShopParam shopParam = CMonoSingleton<CParamManager>.Instance.m_ShopParam;

        switch (m_iSubProgress)
        {
            // 購入
            case 0:
                m_Response = false;
                m_Error = eERROR.eNONE;
                // m_iSelectNum must be a valid index into the sale list. The product id is kept so
                // purchaseSucceededEvent can save it as store_type.
                m_iSelectString = shopParam.GetStoneSaleListData(m_iSelectNum).product_id;
                GoogleIAB.purchaseProduct(m_iSelectString);
                m_iSubProgress++;
                break;

            // 終了待ち
            case 1:
                // purchaseSucceededEvent does not set m_Response, so this step keeps waiting
                // through the consume call that handler issues. Only consume success, consume
                // failure or purchase failure release it.
                if (m_Response == false)
                {
                    break;
                }
                if (m_Error != eERROR.eNONE)
                {
                    return true;    // 失敗
                }
                m_iSubProgress++;
                break;

            // 通信終了待ち
            case 2:
                // consumePurchaseSucceededEvent started this report, so m_NowReq is set by the
                // time the step runs.
                if (WaitNetwork() == false)
                {
                    break;
                }

                SetPartyTrack();
                SaveStoreData(string.Empty, string.Empty, string.Empty, string.Empty);
                m_iSelectString = string.Empty;
                return true;
        }
        return false;
    }

    /// <summary>
    /// 復旧
    /// </summary>
    /// <returns></returns>
    private bool FuncRestore()
    {
        // Resends a receipt that was saved but never cleared, then clears it once the report ends.
        switch (m_iSubProgress)
        {
            // 復活した課金データがあるかチェック
            case 0:
                // When CheckStoreData returns true it has already started the network request that
                // the next step waits on.
                if (CheckStoreData() == false)
                {
                    return true;    // データがなかったら終わり
                }
                m_iSubProgress++;
                break;

            // 終了待ち
            case 1:
                if (WaitNetwork() == false)
                {
                    break;
                }

                SetPartyTrack();
                SaveStoreData(string.Empty, string.Empty, string.Empty, string.Empty);
                m_iSelectString = string.Empty;
                return true;
        }
        return false;
    }

    /// <summary>
    /// PartyTrack送信
    /// </summary>
    private void SetPartyTrack()
    {
        // Reloads user data and maps the saved store_type product string to a tracking type and a
        // fixed payment value. An unknown or empty string sends nothing. Any exception is logged
        // and swallowed, so the calling step still clears the saved data.
        try
        {
            CMonoSingleton<CSaveDataManager>.Instance.Load<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
            CUserParameter userData = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
            Debug.LogError("[CShopBilling]store_type : " + userData.store_type);
            switch (userData.store_type)
            {
                // For example, a saved store_type of starcrystal_240 sends BUY_STARCRYSTAL6 with a
                // payment value of 480.
                case "starcrystal_60":
                    CPartyTrack.SendPartyTrack(CPartyTrack.PARTYTRACK_TYPE.BUY_STARCRYSTAL1);
                    CPartyTrack.SendPartyTrackPayment(120);
                    break;

                case "starcrystal_240":
                    CPartyTrack.SendPartyTrack(CPartyTrack.PARTYTRACK_TYPE.BUY_STARCRYSTAL6);
                    CPartyTrack.SendPartyTrackPayment(480);
                    break;

                case "starcrystal_480":
                    CPartyTrack.SendPartyTrack(CPartyTrack.PARTYTRACK_TYPE.BUY_STARCRYSTAL12);
                    CPartyTrack.SendPartyTrackPayment(1200);
                    break;

                case "starcrystal_900":
                    CPartyTrack.SendPartyTrack(CPartyTrack.PARTYTRACK_TYPE.BUY_STARCRYSTAL30);
                    CPartyTrack.SendPartyTrackPayment(2300);
                    break;

                case "starcrystal_1500":
                    CPartyTrack.SendPartyTrack(CPartyTrack.PARTYTRACK_TYPE.BUY_STARCRYSTAL60);
                    CPartyTrack.SendPartyTrackPayment(3800);
                    break;

                case "starcrystal_2400":
                    CPartyTrack.SendPartyTrack(CPartyTrack.PARTYTRACK_TYPE.BUY_STARCRYSTAL82);
                    CPartyTrack.SendPartyTrackPayment(6800);
                    break;

                case "starcrystal_3000":
                    CPartyTrack.SendPartyTrack(CPartyTrack.PARTYTRACK_TYPE.BUY_STARCRYSTAL3000);
                    CPartyTrack.SendPartyTrackPayment(9800);
                    break;
            }
	    } catch (System.Exception)
	    {
	        Debug.LogError("Shop:PartyTrack Error");
	    }
	}

    //----------スタート命令----------

    /// <summary>
    /// 課金購入の初期化
    /// </summary>
    public void StartInit()
    {
        StartFunc((int)ePROG.eINIT);
    }

    /// <summary>
    /// 課金購入の開始
    /// </summary>
    public void StartPurchase(int a_iSelect)
    {
        // FuncPurchase first reads m_iSelectNum on a later Update, so setting it after StartFunc
        // still takes effect for that purchase.
        StartFunc((int)ePROG.ePURCHASE);
        m_iSelectNum = a_iSelect;
    }

    /// <summary>
    /// 課金データの復旧開始
    /// </summary>
    public void StartRestore()
    {
        StartFunc((int)ePROG.eRESTORE);
    }

    /// <summary>
    /// Ignored while any process is running, so a second Start* call during a purchase does
    /// nothing. Callers can check isWait first.
    /// </summary>
    private void StartFunc(int a_iMode)
    {
        if (m_iProgress != (int)ePROG.eNONE)
        {
            return;
        }

        m_iProgress = a_iMode;
        m_iSubProgress = 0;
    }

    //----------情報貰うための処理----------

    /// <summary>
    /// 処理途中かどうか
    /// </summary>
    /// <returns></returns>
    public bool isWait()
    {
        if (m_iProgress != (int)ePROG.eNONE)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// エラー情報取得
    /// </summary>
    /// <returns></returns>
    public eERROR GetError()
    {
        return m_Error;
    }

    /// <summary>
    /// 課金の注文情報を貰う
    /// </summary>
    /// <returns></returns>
    public List<GooglePurchase> GetPurchase()
    {
        // Returns the list object itself, so any change the caller makes alters this component's
        // data.
        return m_Purchases;
    }

    /// <summary>
    /// 商品情報リストを貰う
    /// </summary>
    public List<GoogleSkuInfo> GetProduct()
    {
        return m_Products;
    }

    /// <summary>
    /// 商品情報を貰う
    /// </summary>
    /// <returns></returns>
    public GoogleSkuInfo GetProductData(string a_Product)
    {
        // Searches productId linearly over the last inventory result. It returns null when no
        // product matches or before any query has succeeded.
        for (int i = 0; i < m_Products.Count; i++)
        {
            if (m_Products[i].productId == a_Product)
            {
                return m_Products[i];
            }
        }

        return null;
    }

    //----------RequestStoreDataを保存する処理----------

    private void SaveStoreData(string receipt, string signature, string transaction, string type)
    {
        // Loads and saves the data, then writes the four fields and saves again. Passing four
        // empty strings is how the receipt is cleared after a report.
        CMonoSingleton<CSaveDataManager>.Instance.Load<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
        CMonoSingleton<CSaveDataManager>.Instance.Save(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
        CUserParameter pData = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
        pData.store_receipt     = receipt;
        pData.store_signature   = signature;
        pData.store_transaction = transaction;
        pData.store_type        = type;

        CMonoSingleton<CSaveDataManager>.Instance.Save(CSaveDataManager.eDATA_TYPE.eUSER_DATA);

    }

    private bool CheckStoreData()
    {
        CMonoSingleton<CSaveDataManager>.Instance.Load<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
        CMonoSingleton<CSaveDataManager>.Instance.Save(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
        CUserParameter pData = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
        // A non-empty saved receipt means an earlier report was never cleared. It is resent with
        // its signature, and true tells FuncRestore to wait on that request.
        if (pData.store_receipt != string.Empty)
        {
            m_ReqBuyStone.SetBuyStoneReceipt(pData.store_receipt);
            m_ReqBuyStone.SetBuyStoneSignature(pData.store_signature);
            StartNetwork(m_ReqBuyStone);
            return true;
        }

        return false;
    }

    /// <summary>
    /// 課金処理に入れるかどうか
    /// </summary>
    void billingSupportedEvent()
    {
        Debug.Log("billingSupportedEvent");
        m_Response = true;
    }

    void billingNotSupportedEvent(string error)
    {
        Debug.Log("billingNotSupportedEvent: " + error);
        m_Response = true;
        m_Error = eERROR.eCANT_BUY;
    }

    /// <summary>
    /// 商品リストとストアの未消費の注文リストが帰ってくるイベント
    /// </summary>
    /// <param name="purchases"></param>
    /// <param name="skus"></param>
    void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        Debug.Log(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));

        for (int i = 0; i < purchases.Count; i++)
        {
            Debug.Log(purchases[i].ToString());
        }

        for (int i = 0; i < skus.Count; i++)
        {
            Debug.Log(skus[i].ToString());
        }

        m_Purchases = purchases;
        m_Products  = skus;
        m_Response  = true;
    }

    void queryInventoryFailedEvent(string error)
    {
        Debug.Log("queryInventoryFailedEvent: " + error);
        m_Response  = true;
        m_Error = eERROR.eLIST;
    }

    /// <summary>
    /// 購入完了イベント
    /// </summary>
    /// <param name="purchase"></param>
    void purchaseSucceededEvent(GooglePurchase purchase)
    {
        // Saves the receipt, the signature and the selected product id before consuming. An
        // interruption before the server report then leaves data for FuncRestore to resend. The
        // transaction field is stored empty.
        Debug.Log("purchaseSucceededEvent: " + purchase);

        // サーバー側に送るデータを保管
        string str = string.Copy(purchase.originalJson);
        SaveStoreData(str, purchase.signature, string.Empty, m_iSelectString);

        // テスト用
        CBugTrace.Log(str);
        CBugTrace.Log(purchase.signature);

        // アイテムを消費
        GoogleIAB.consumeProduct(purchase.productId);
    }

    void purchaseFailedEvent(string error, int response)
    {
        Debug.Log("purchaseFailedEvent: " + error + ", response: " + response);
        // Every purchase failure is recorded as eCANCEL, whatever its response code.
        m_Response  = true;
        m_Error     = eERROR.eCANCEL;
    }

    void consumePurchaseSucceededEvent(GooglePurchase purchase)
    {
        Debug.Log("consumePurchaseSucceededEvent: " + purchase);

        // サーバー側に送る
        string str = string.Copy(purchase.originalJson);
        // The report is started before m_Response is set, so a step that sees the response can
        // already wait on m_NowReq.
        m_ReqBuyStone.SetBuyStoneReceipt(str);
        m_ReqBuyStone.SetBuyStoneSignature(purchase.signature);
        StartNetwork(m_ReqBuyStone);

        m_Response = true;
    }

    void consumePurchaseFailedEvent(string error)
    {
        Debug.Log("consumePurchaseFailedEvent: " + error);
        m_Response  = true;
        m_Error     = eERROR.eCONSUME;
    }

    void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
    {
        // Only logs. It neither sets m_Response nor stores any data.
        Debug.Log("purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
    }
}
