/*
 * Shows the back button on the first frame, then waits until LiveButton or TouchBackButton stores
 * a destination scene id, and changes to it once.
 */
using UnityEngine;


using P31RestKit;

public class CStreetLive : CSceneBase 
{
	int m_iMainProg = 0;
	int m_iSceneID = -1;

	void Start()
	{

	}

	void Update()
	{
		switch (m_iMainProg)
		{
			case 0:
				CMonoSingleton<CBackButtonView>.Instance.PlayViewAnimation(true);
				++m_iMainProg;
				break;
			case 1:
				// -1 means no destination yet; ChangeScene is called once when set.
				if (m_iSceneID != -1)
				{
					CSceneBase.CCreateSceneParameter param = null;

					CMonoSingleton<CSceneManager>.Instance.ChangeScene(m_iSceneID, param, false, 0.2f, 0, null);
					++m_iMainProg;
				}
				break;
		}
	}

	public void LiveButton()
	{
		m_iSceneID = 21;
      }

	/// <summary>
	/// Overwrites any destination not yet used; once the scene change is requested, later ids are
	/// ignored.
	/// </summary>
	public void TouchBackButton(CBackButtonView a_Back)
	{
        CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 7, 1, false, 0);

		m_iSceneID = 19;
	}
}
