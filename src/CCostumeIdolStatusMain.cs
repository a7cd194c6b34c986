/*
 * Runs the idol status screen as a per-frame state machine in Update: first a scene-start request
 * through the sibling CCostumeIdolStatusNetwork, then intro animations and view setup, then an
 * idle phase. A leave request from the menu, the status panel or the back button plays
 * out-animations and then changes scene with a destination id and optional parameters. Switching
 * between the idol view and the skill-change view stays inside the scene, through a coroutine that
 * runs under the control mask.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CCostumeIdolStatusMain : CSceneBase
{
	public enum eCOS_SCENE_ID
	{
		eCOS_IDOL,
		eCOS_SKILL_CHANGE,
	}

	private enum ePROG_UPDATE
	{
		ePROG_NET_START = 0,
		ePROG_JSON,
		ePROG_START,
		ePROG_SETUP,
		ePROG_MAIN,
		ePROG_END_ANIM,
		ePROG_END,
		ePROG_MAX
	}

	/// <summary>
	/// Index into ePROG_UPDATE. ePROG_MAIN has no case in Update, so the scene waits there until
	/// ChangeScene, ChangeStatusScene or TouchBackButton moves it to ePROG_END_ANIM. ePROG_MAX
	/// matches no case, which stops all further work.
	/// </summary>
	private int m_iMainProgress;
	private int m_iSubProgress;
	/// <summary>
	/// Destination scene id for leaving; it stays -1 until one of the leave methods sets it.
	/// </summary>
	private int m_iMoveSceneID = -1;

	public CCostumeIdolStatus m_IdolStatus;
	public CSkillChange m_SkillChange;

	public CCharacterPreview m_IdolPreview;
	public CCharacterPreviewAll m_IdolPreviewAll;
	public CLookCursor m_LookCursor;
	/// <summary>
	/// Which sub-view is showing. It changes only at the end of CostumeViewChangeWait, and it
	/// selects both the out-animation in EndAnimation and what TouchBackButton does.
	/// </summary>
	public eCOS_SCENE_ID m_SceneID;

	void Start () 
	{
		CMonoSingleton<CCommonMenu>.Instance.PlayAnimation( true );
		CMonoSingleton<CControlMask>.Instance.SetActive( true );
		CMonoSingleton<CCommonStatus>.Instance.SetUseAllStatusView( true );
	}
	
	void Update () 
	{
		switch ( m_iMainProgress )
		{
		case (int)ePROG_UPDATE.ePROG_NET_START:
			NetworkSceneStart();
			break;
		case (int)ePROG_UPDATE.ePROG_JSON:
			m_iMainProgress = (int)ePROG_UPDATE.ePROG_START;
			break;
		case (int)ePROG_UPDATE.ePROG_START:
			m_IdolStatus.PlayAnimation( true, true );
			CMonoSingleton<CBackButtonView>.Instance.PlayViewAnimation( true );
			m_IdolPreview.m_LookCursor.SetNow();
			m_iMainProgress = (int)ePROG_UPDATE.ePROG_SETUP;
			break;
		case (int)ePROG_UPDATE.ePROG_SETUP:
			SetupIdolStatus();
			SetupSkillList();
			CMonoSingleton<CControlMask>.Instance.SetActive( false );
			m_iMainProgress = (int)ePROG_UPDATE.ePROG_MAIN;
			break;
		case (int)ePROG_UPDATE.ePROG_END_ANIM:
			EndAnimation();
			if ( !m_IdolPreview.isLoad() )
			{
				m_IdolPreview.Release();
			}
			m_iMainProgress = (int)ePROG_UPDATE.ePROG_END;
			break;
		case (int)ePROG_UPDATE.ePROG_END:
			// The scene change waits for the idol status animation check and for the preview to
			// stop loading; until both hold, this case repeats every frame.
			if ( m_IdolStatus.IsPlayingAnimation() && !m_IdolPreview.isLoad() )
			{
				m_IdolPreview.Release();
				bool bModelCache = false;
				CSceneBase.CCreateSceneParameter Param = null;
				// Ids 15 and 8 get create parameters whose back scene is 23, id 28 turns on model
				// caching, and any other id passes a null parameter.
				switch ( m_iMoveSceneID )
				{
				case 15:
					Param = new CProfile.CProfileCreateParam();
					((CProfile.CProfileCreateParam)Param).m_iBackSceneID = 23;
					break;
				case 8:
					Param = new CIdolSelect.CIdolSelectCreateParam ();
					((CIdolSelect.CIdolSelectCreateParam)Param).m_iBackSceneID = 23;
					break;
				case 28:
					bModelCache = true;
					break;
				}
				CMonoSingleton<CSceneManager>.Instance.ChangeScene( m_iMoveSceneID, Param, bModelCache, 0.2f );
				m_iMainProgress = (int)ePROG_UPDATE.ePROG_MAX;
			}
			break;
		}
	}

	private void EndAnimation()
	{
		switch ( m_SceneID )
		{
		case eCOS_SCENE_ID.eCOS_IDOL:
			m_IdolStatus.PlayAnimation( false, true );
			break;
		case eCOS_SCENE_ID.eCOS_SKILL_CHANGE:
			m_SkillChange.PlayAnimation( false, true );
			break;
		}
		CMonoSingleton<CBackButtonView>.Instance.PlayViewAnimation( false );
	}

	private void NetworkSceneStart()
	{
		switch ( m_iSubProgress )
		{
		case 0:
			if ( !GetComponent<CCostumeIdolStatusNetwork>().isRequest() )
			{
				m_iSubProgress++;
			}
			break;
		case 1:
			GetComponent<CCostumeIdolStatusNetwork>().Request((int)CCostumeIdolStatusNetwork.eREQUEST_TYPE.eREQUEST_SCENESTART);
			m_iSubProgress++;
			break;
		case 2:
			if ( GetComponent<CCostumeIdolStatusNetwork>().isRequest() )
			{
				break;
			}

			List<int> iCodes = GetComponent<CCostumeIdolStatusNetwork>().GetStatusCodes();
			// Any status code other than 20003 resets the sub-progress, so the request is sent
			// again; an empty list or a list holding only 20003 lets the scene continue.
			if ( iCodes.Count > 0 )
			{
				foreach ( int iCode in iCodes )
				{
					if ( iCode != 20003 )
					{
						m_iSubProgress = 0;
						return;
					}
				}
			}
			m_iMainProgress = (int)ePROG_UPDATE.ePROG_JSON;
			m_iSubProgress = 0;
			break;
		}
	}

	private void Release()
	{
		m_IdolPreview.Release();
	}
	public void SetupSkillList()
	{
		m_SkillChange.SetNow();
	}

	public void SetupIdolStatus()
	{
		m_IdolStatus.SetNow();
	}
	
	public void IdolstatusToSkillChange()
	{
		SetupSkillList();
		StartCoroutine(CostumeViewChangeWait(eCOS_SCENE_ID.eCOS_IDOL, eCOS_SCENE_ID.eCOS_SKILL_CHANGE ));
	}

	public void ChangeScene( CCommonMenu a_menu )
	{
		a_menu.SetClickActive( false );
		CMonoSingleton<CControlMask>.Instance.SetActive( true );
		m_iMainProgress = (int)ePROG_UPDATE.ePROG_END_ANIM;
		m_iMoveSceneID = a_menu.m_SceneID;
	}

	public void ChangeStatusScene( CCommonStatus a_status )
	{
		CMonoSingleton<CControlMask>.Instance.SetActive( true );
		m_iMainProgress = (int)ePROG_UPDATE.ePROG_END_ANIM;
		m_iMoveSceneID = a_status.m_SceneID;
	}

	public void TouchBackButton()
	{
		switch ( m_SceneID )
		{
		case eCOS_SCENE_ID.eCOS_IDOL:
			CMonoSingleton<CControlMask>.Instance.SetActive( true );
			m_iMainProgress = (int)ePROG_UPDATE.ePROG_END_ANIM;
			// From the idol view the back button leaves the scene for id 7; from the skill view it
			// only returns to the idol view.
			m_iMoveSceneID = 7;
			break;
		case eCOS_SCENE_ID.eCOS_SKILL_CHANGE:
			StartCoroutine(CostumeViewChangeWait(eCOS_SCENE_ID.eCOS_SKILL_CHANGE, eCOS_SCENE_ID.eCOS_IDOL ));
			break;
		}
	}

	private IEnumerator CostumeViewChangeWait( eCOS_SCENE_ID a_NowSceneID, eCOS_SCENE_ID a_NextSceneID )
	{
		CMonoSingleton<CControlMask>.Instance.SetActive( true );

		switch ( a_NowSceneID )
		{
		case eCOS_SCENE_ID.eCOS_IDOL:
			m_IdolStatus.PlayAnimation( false, false );
			// Yields one frame, then polls every frame until IsPlayingAnimation reports true, and
			// only then animates the next view in.
			yield return 0;
			while ( !m_IdolStatus.IsPlayingAnimation() )
			{
				yield return 0;
			}
			break;
		case eCOS_SCENE_ID.eCOS_SKILL_CHANGE:
			m_SkillChange.PlayAnimation( false, false );
			yield return 0;
			while ( !m_SkillChange.IsPlayingAnimation() )
			{
				yield return 0;
			}
			break;
		}
		switch ( a_NextSceneID )
		{
		case eCOS_SCENE_ID.eCOS_IDOL:
			m_IdolStatus.PlayAnimation( true, false );
			break;
		case eCOS_SCENE_ID.eCOS_SKILL_CHANGE:
			m_SkillChange.PlayAnimation( true, false );
			break;
		}
		CMonoSingleton<CControlMask>.Instance.SetActive( false );

		m_SceneID = a_NextSceneID;
	}
}
