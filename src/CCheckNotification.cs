/*
 * Sends a list of notification ids with the session to the player service's checkNotification
 * call; Success only logs.
 */
using UnityEngine;
using Ucss;

public class CCheckNotification : CRequestBase
{
    public int[]    usr_notification_id_list;

    public CCheckNotification() : base()
    {
    }
    
    public override AMFRequest GetRequest()
    {
        object[] pParams = new object[]
        {
            GetSession(),
            usr_notification_id_list,
        };

        return new AMFRequest("PlayerService.checkNotification", pParams, string.Empty);
    }

    public void SetArg(int[]	a_usr_notification_id_list)
    {
        usr_notification_id_list = null;

        // SetArg copies the caller's array element by element, so later changes to that array
        // don't alter what is sent; a null argument throws when Length is read.
        usr_notification_id_list = new int[a_usr_notification_id_list.Length];

        for(int i = 0; i < usr_notification_id_list.Length; ++i)
        {
            usr_notification_id_list[i] = a_usr_notification_id_list[i];
        }
    }

    public override void Success(CAsResult a_result, string a_sTransactionId)
    {
        Debug.Log("CheckNotification Success!!");
    }
}
