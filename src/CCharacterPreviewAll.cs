/*
 * Hosts a full-screen preview around a CCharacterPreview. A Setup overload records which outfit
 * source to use. StartPreview releases the old actor, feeds the outfit to the preview, places it
 * from the action table and requests a load. A coroutine started on the first Update loads the
 * action table, and StartPreview needs that load finished. EndPreview hides the view and releases
 * the actor.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CCharacterPreviewAll : MonoBehaviour
{
	public GameObject m_View;

	public GameObject m_Preview;

	public GameObject m_Camera;

	private bool m_bLoadRequest;

	public CLookCursor m_LookCursor;

	private CPreviewActionList m_ActionList;

	private enum eMODE {
		eLIST,
		eWEAR,
		eMST_WEAR,
		eMAX
	};
	
	/// <summary>
	/// eMAX means no Setup has run, so StartPreview skips the outfit step.
	/// </summary>
	private eMODE m_eMode = eMODE.eMAX;
	private List<CAsWear> m_WearList;
	private int m_WearID;
	private int m_WearColorID;
	/// <summary>
	/// -1 means the selected idol is used; only the three-argument Setup sets a character.
	/// </summary>
	private int m_iMstCharacterID = -1;

	void Start()
	{
		m_bLoadRequest = true;
	}

	void Update()
	{
		if (m_bLoadRequest) {
			StartCoroutine (LoadTable ());
			m_bLoadRequest = false;
		}
	}

	public void Setup( List<CAsWear> a_Wear )
	{
		m_eMode = eMODE.eLIST;
		m_iMstCharacterID = -1;
		m_WearList = a_Wear;
	}

	public void Setup( int a_mst_wear_id, int a_mst_wear_color_id )
	{
		m_eMode = eMODE.eWEAR;
		m_iMstCharacterID = -1;
		m_WearID = a_mst_wear_id;
		m_WearColorID = a_mst_wear_color_id;
	}

	public void Setup( int a_mst_character_id, int a_mst_wear_id, int a_mst_wear_color_id )
	{
		m_eMode = eMODE.eMST_WEAR;
		m_iMstCharacterID = a_mst_character_id;
		m_WearID = a_mst_wear_id;
		m_WearColorID = a_mst_wear_color_id;
	}
	
	public void StartPreview()
	{
		CCharacterPreview preview = m_Preview.GetComponent<CCharacterPreview>() as CCharacterPreview;
		preview.Release();

		m_View.SetActive(true);
		// The back button stays blocked while the view is open, and EndPreview unblocks it.
		CParamManager.Instance.m_LocalParam.BackButtonStop = true;

		int mst_character_id = 0;
		if (m_iMstCharacterID == -1) {
			mst_character_id = CParamManager.Instance.m_IdolParam.GetSelectIdolParam().mst_character_id;
		} else {
			mst_character_id = m_iMstCharacterID;
		}

		// iClass is zero-based. With no cursor it comes from mst_class_id minus 1, so class 2
		// gives 1, and the table lookup adds 1 back.
		int iClass = 1;
		if (m_LookCursor != null) {
			iClass = m_LookCursor.m_Class;
		} else {
			iClass = CParamManager.Instance.m_IdolParam.GetIdolParamFromMstID (mst_character_id).mst_class_id - 1;
		}

		switch( m_eMode )
		{
		case eMODE.eLIST:
			preview.Setup(m_WearList);
			break;
		case eMODE.eWEAR:
			preview.SetupWear (mst_character_id, m_WearID, m_WearColorID);
			break;
		case eMODE.eMST_WEAR:
			preview.SetupMstWear (mst_character_id, m_WearID, m_WearColorID);
			break;
		}

		CPreviewActionList.CClassData data
			= m_ActionList.GetClassData(mst_character_id, iClass + 1);
		preview.SetPos (data.CharaPos [0], data.CharaPos [1], data.CharaPos [2]);
		preview.SetRot (data.CharaRot [0], data.CharaRot [1], data.CharaRot [2]);
		
		preview.SetCharaID (mst_character_id);
		preview.SetClassID (iClass);
		// If the preview has its own cursor, LoadRequest takes the class from it and overrides
		// SetClassID.
		preview.LoadRequest (false);

		m_Preview.GetComponent<BoxCollider2D> ().enabled = true;
	}

	public void EndPreview()
	{
		m_View.SetActive(false);
		CParamManager.Instance.m_LocalParam.BackButtonStop = false;

		m_Preview.GetComponent<BoxCollider2D> ().enabled = false;

		m_Preview.GetComponent<CCharacterPreview>().Release();
	}

	private IEnumerator LoadTable()
	{
		CResourceManager res = CResourceManager.Instance;
		int iLoadID = res.Load (11, 12);
		while (!res.IsLoadEnd(iLoadID)) {
			yield return null;
		}
		
		string json = res.GetTableData(iLoadID);
		m_ActionList = CHTLoadResourceManager.GetInstance().Deserialize<CPreviewActionList>(json, "CCharacterPreviewAll::LoadTable()");
		if (iLoadID != -1) {
			res.Unload (iLoadID);
			iLoadID = -1;
		}
	}

	public CCharacterPreview GetCharacterPreviewObj()
	{
		return m_Preview.GetComponent<CCharacterPreview> ();
	}
}
