/*
 * Sends a shop purchase call with the session and the item-store ID set through SetMstItemStoreID.
 * On code 10000 with a reply object, the reply is stored in the shop parameters.
 */
using UnityEngine;
using Ucss;

/// <summary>
/// アイテム払いで課金
/// </summary>
public class CAsBuyItemRequest : CRequestBase
{
    string m_MstItemStoreID;
    int m_currency_buy;

    public override AMFRequest GetRequest()
    {
        object[] param = new object[] { GetSession(),m_MstItemStoreID };
        return new AMFRequest("ShopService.buyItem", param);
    }
    
    /// <summary>
    /// itemstoreIDをセットする。
    /// </summary>
    /// <param name="a_MstID">itemstoreID</param>
    public void SetMstItemStoreID(string a_MstID)
    {
        m_MstItemStoreID = a_MstID;
    }

    /// <summary>
    /// 支払うアイテムのIDをセットする。
    /// </summary>
    /// <param name="a_currency_item_id">支払うアイテムのＩＤ</param>
    public void SetCurrencyItemID( int a_currency_item_id)
    {
        m_currency_buy = a_currency_item_id;
    }

	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
        // A value that is not a CAsBuyItem ends Success before the code is read, so no result code
        // updates state without one.
        CAsBuyItem buyItem = a_result.value as CAsBuyItem;

        if (buyItem == null)
        {
            return;
        }

        switch (a_result.code)
        {
            case 10000:
                CMonoSingleton<CParamManager>.Instance.m_ShopParam.SetBuyItemData(buyItem);
                break;
        }
	}
}
