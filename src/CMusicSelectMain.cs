/*
 * Scene class for music select that links the list, costume, friend select, stamina dialog,
 * network and popup components set in the inspector; its create parameter carries an event flag
 * that defaults to false.
 */
using UnityEngine;

public class CMusicSelectMain : CSceneBase
{
	public class CMusicSelectMainCreateParam : CCreateSceneParameter
	{
		public bool m_bEvent = false;
	}

	[SerializeField]
	CMusicSelect m_MusicSelect;
	[SerializeField]
	CMusicCostumeSet m_CostumeSet;
	[SerializeField]
	CMusicList m_MusicList;
	[SerializeField]
	CMusicFriendSelect m_MusicFriendSelect;
	
	[SerializeField]
	Animator m_ToMusicFadeAnim;
	
	[SerializeField]
	CGenkiCheckDialog m_GenkiCheckDialog;
	[SerializeField] 
	CMusicSelectNetwork m_Network;

	[SerializeField]
	CPopup m_Popup;
	
	[SerializeField]
	public GameObject m_BoxCollider;
}
