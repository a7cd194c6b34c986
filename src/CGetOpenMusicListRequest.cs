/*
 * Fetches the open music list and, on code 10000, replaces m_MusicOpenList with the returned
 * entries.
 */
using Ucss;

public class CGetOpenMusicListRequest : CRequestBase
{
	public override AMFRequest GetRequest()
	{
		object[] param = new object[1]
		{
			GetSession()
		};
		return new AMFRequest("ActivityService.getOpenMusicList", param, string.Empty);
	}

	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		object[] array = a_result.value as object[];
		if (array == null)
		{
			return;
		}
		if (a_result.code != 10000)
		{
			return;
		}
		// The list read from m_MusicOpenList is cleared before the loop adds each element, cast to
		// CAsGetOpenMusicList.
		System.Collections.Generic.List<CAsGetOpenMusicList> m_MusicOpenList = CMonoSingleton<CParamManager>.Instance.m_MusicListParam.m_MusicOpenList;
		m_MusicOpenList.Clear();
		object[] array2 = array;
		foreach (CAsGetOpenMusicList param in array2)
		{
			CMonoSingleton<CParamManager>.Instance.m_MusicListParam.m_MusicOpenList.Add(param);
		}
	}
}
