/*
 * Requests the last live by the saved log_live_id. On a CAsLastLive reply with code 10000, it
 * selects that live's music, style and difficulty in the music list, sets the selected event ID
 * and keeps the reply as m_LastLive. m_bSuccess starts true and EndCallBack sets it false on any
 * other status, so callers can check it once the request ends.
 */
using System.Text;
using Ucss;
using UnityEngine;

public class CGetLastLiveRequest : CRequestBase
{
	public bool m_bSuccess = true;

	public override AMFRequest GetRequest()
	{
		CMusicParameter data = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);
		object[] param = new object[2]
		{
			GetSession(),
			data.log_live_id
		};
		return new AMFRequest("ActivityService.getLastLive", param, string.Empty);
	}

	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		CAsLastLive cAsLastLive = a_result.value as CAsLastLive;
		if (cAsLastLive == null)
		{
			return;
		}
		if (a_result.code != 10000)
		{
			return;
		}
		m_bSuccess = true;
		// Writes the selected music, style and difficulty IDs to the Unity console.
		Debug.Log(new StringBuilder().Append("GetLastLive: musicid:").Append(cAsLastLive.mst_music_id).Append(" style:")
			.Append(cAsLastLive.mst_style_id)
			.Append(" diff:")
			.Append(cAsLastLive.mst_rhythm_difficulty_id)
			.ToString());
		CMonoSingleton<CParamManager>.Instance.m_MusicListParam.SetMusicIDSelectParam(cAsLastLive.mst_music_id, cAsLastLive.mst_style_id, cAsLastLive.mst_rhythm_difficulty_id);
		CMonoSingleton<CParamManager>.Instance.m_EventParam.m_SelectMstEventID = cAsLastLive.mst_event_id;
		CMonoSingleton<CParamManager>.Instance.m_MusicParam.m_LastLive = cAsLastLive;
	}

	public override void EndCallBack(int a_iID, string a_sTransaction)
	{
		if (a_iID == 10000)
		{
			CMonoSingleton<CDebugLogManager>.Instance.Log<CDebugLogNetwork>("成功");
		}
		else
		{
			m_bSuccess = false;
			CDebugLogNetwork log = CMonoSingleton<CDebugLogManager>.Instance.GetLog<CDebugLogNetwork>();
			string errorMessage = GetErrorMessage();
			CDebugLogNetwork.DialogCallback callback = delegate(int index, object arg)
			{
				CNetworkError.ErrorJump errorJump = CNetworkError.getMenuKindByStatusCode(a_iID);
				if (errorJump != CNetworkError.ErrorJump.kTitle && errorJump != CNetworkError.ErrorJump.kAppStore)
				{
					// Unlike the other handlers, the retry resubmits this same instance rather
					// than a login request, and GetRequest reads log_live_id from the save data
					// again.
					CMonoSingleton<CNetworkManager>.Instance.Request(this, 2);
				}
			};
			log.ShowDialog(errorMessage, CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK, callback, null);
		}
	}
}
