/*
 * Update drives a one-way state machine. It sends the story-list request and starts the story
 * master load, waits for the request, and waits for the table only when a story was chosen
 * beforehand. It then sets the menus up and polls them every frame until a scene change is queued.
 * Start links each menu to this scene, so their taps come back as selections that UpdateMain reads
 * and clears. A selection becomes a story through FindStory, and StartStory builds the adventure
 * parameters from the story master. Scene changes go through ChangeScene, which accepts them only
 * in the main state, and the next Update carries them out once.
 */
using System.Collections.Generic;
using UnityEngine;

//=================================================
//@Brief:ストーリーシーン.
//  Fetches the story list from the server, shows the top menu and the list of the chosen
//  category (school 1, idol 3, event 4, others 2), and starts the adventure for the story tapped.
//=================================================
public class CStoryMain : CSceneBase
{
	//=================================================
	//@ 生成パラメータ.
	//=================================================
	public class CStoryMainCreateParam : CCreateSceneParameter
	{
		/// <summary>
		/// Defaults to true; StartStory also uses the default for the scene the adventure returns
		/// to.
		/// </summary>
		public bool m_bFadeOut;		// 開始時にフェードアウト(画面を見せる)する

		public CStoryMainCreateParam() : base()
		{
			m_bFadeOut = true;
		}
	}

	/// <summary>
	/// Update advances through these states with ++, so the members must stay in this order.
	/// </summary>
	private enum eSTATE
	{
		eNET_START = 0,
		eNET_WAIT,
		eTABLE_WAIT,
		eSETUP,
		eMAIN,
		eCHANGE_SCENE,
		eIDLE,
	}

	/// <summary>
	/// 0 stands for the top menu with no list open; OpenCategory also treats any unknown value as
	/// the top.
	/// </summary>
	public const int CATEGORY_SCHOOL	= 1;
	public const int CATEGORY_OTHER		= 2;
	public const int CATEGORY_IDOL		= 3;
	public const int CATEGORY_EVENT		= 4;

	public CStoryTop		m_StoryTop;
	public CStorySchool		m_StorySchool;
	public CStorySortBase	m_StoryOther;
	public CStoryIdol		m_StoryIdol;
	public CStoryEvent		m_StoryEvent;
	public Animator			m_Animator;

	private eSTATE			m_eState = eSTATE.eNET_START;
	private CStoryMainCreateParam	m_Param;
	private CGetStoryListRequest	m_StoryListRequest;
	private int				m_iOpenCategory;
	/// <summary>
	/// Stays -1 until ChangeScene stores a destination; eCHANGE_SCENE passes it and m_NextParam on
	/// once.
	/// </summary>
	private int				m_iSceneID = -1;
	private CSceneBase.CCreateSceneParameter	m_NextParam;

	void Start()
	{
		m_Param = m_CreateParam as CStoryMainCreateParam;
		// A missing create parameter, or one of another type, falls back to the defaults, which
		// include the fade.
		if( m_Param == null ){
			m_Param = new CStoryMainCreateParam();
		}
		// The menus find the scene through m_StoryMain.
		CStoryBase[] menus = new CStoryBase[] { m_StoryTop, m_StorySchool, m_StoryOther, m_StoryIdol, m_StoryEvent };
		for( int i = 0; i < menus.Length; ++i ){
			if( menus[ i ] != null ){
				menus[ i ].m_StoryMain = this;
			}
		}
	}

	void Update()
	{
		switch( m_eState )
		{
		case eSTATE.eNET_START:
			m_eState++;
			m_StoryListRequest = new CGetStoryListRequest();
			CMonoSingleton<CNetworkManager>.Instance.Request( m_StoryListRequest );
			CMonoSingleton<CTableManager>.Instance.LoadRequest( CTableManager.eTABLE_TYPE.eMST_STORY );
			break;
		case eSTATE.eNET_WAIT:
			if( !CMonoSingleton<CNetworkManager>.Instance.isRequest() ){
				m_eState++;
			}
			break;
		case eSTATE.eTABLE_WAIT:
			// The story master is needed at once only for a story chosen before the scene; else
			// it goes on loading while the menus are shown.
			if( CMonoSingleton<CParamManager>.Instance.m_StoryParam.m_SelectedStoryMstID == -1 || !CMonoSingleton<CTableManager>.Instance.isLoad( CTableManager.eTABLE_TYPE.eMST_STORY ) ){
				m_eState++;
			}
			break;
		case eSTATE.eSETUP:
			// The state moves on first: a menu that fails to set up is logged once, not every frame.
			m_eState++;
			if( m_Param.m_bFadeOut ){
				CMonoSingleton<CFadeManager>.Instance.FadeOut( 0.2f );
			}
			// Setup runs with the state already at eMAIN, so a story started from inside it passes
			// ChangeScene's state check.
			Setup();
			break;
		case eSTATE.eMAIN:
			UpdateMain();
			break;
		case eSTATE.eCHANGE_SCENE:
			CMonoSingleton<CSceneManager>.Instance.ChangeScene( m_iSceneID, m_NextParam, false, 0.2f );
			// Moving to eIDLE means the change request goes out only once.
			m_eState++;
			break;
		case eSTATE.eIDLE:
			break;
		}
	}

	private void Setup()
	{
		List<CAsStory> all = CMonoSingleton<CParamManager>.Instance.m_StoryParam.GetAsStoryArray();
		// 0 and empty strings count across every category.
		Debug.Log( "CStoryMain: " + all.Count + " stories, " + GetUnreadNum( 0, 0, string.Empty, string.Empty ) + " unread" );

		if( m_StoryTop != null ){
			m_StoryTop.Setup( 0 );
		}
		if( m_StorySchool != null ){
			m_StorySchool.Setup( 0, string.Empty );
		}
		if( m_StoryEvent != null ){
			m_StoryEvent.Setup( string.Empty );
		}
		// Set directly rather than through OpenCategory, so no list receives Out; the top
		// animation is played just below.
		m_iOpenCategory = 0;
		PlayAnimation( "StoryTopIn" );

		// A story chosen before the scene (a live that unlocked one) starts at once.
		int iStoryID = CMonoSingleton<CParamManager>.Instance.m_StoryParam.m_SelectedStoryMstID;
		if( iStoryID != -1 ){
			StartStory( iStoryID );
		}
	}

	private void UpdateMain()
	{
		// 選択されたカテゴリを開く
		if( m_StoryTop != null && m_StoryTop.GetSelectedCategory() != m_iOpenCategory ){
			// Every frame the top menu's selected category is compared with the open one, so a
			// change opens on the first frame it is seen.
			OpenCategory( m_StoryTop.GetSelectedCategory() );
		}

		// 選択されたストーリーを始める
		CAsStory story = null;
		// Each selection is cleared right after it is read, so one tap starts one story; if
		// several panels hold a selection in the same frame, the last one checked (idol) wins.
		if( m_StorySchool != null && !string.IsNullOrEmpty( m_StorySchool.GetSelectedStoryPanel() ) ){
			story = FindStory( CATEGORY_SCHOOL, m_StorySchool.GetSelectedClassPanel(), m_StorySchool.GetSelectedTitlePanel(), m_StorySchool.GetSelectedStoryPanel() );
			m_StorySchool.SetSelectedStoryPanel( string.Empty );
		}
		if( m_StoryEvent != null && !string.IsNullOrEmpty( m_StoryEvent.GetSelectedStoryPanel() ) ){
			story = FindStory( CATEGORY_EVENT, 0, m_StoryEvent.GetSelectedTitlePanel(), m_StoryEvent.GetSelectedStoryPanel() );
			m_StoryEvent.SetSelectedStoryPanel( string.Empty );
		}
		CStorySortBase[] sorts = new CStorySortBase[] { m_StoryOther, m_StoryIdol };
		for( int i = 0; i < sorts.Length; ++i ){
			if( sorts[ i ] != null && !string.IsNullOrEmpty( sorts[ i ].GetSelectedPanel() ) ){
				story = FindStory( sorts[ i ].GetCategory(), 0, string.Empty, sorts[ i ].GetSelectedPanel() );
				sorts[ i ].SetSelectedPanel( string.Empty );
			}
		}
		if( story != null ){
			StartStory( story.mst_story_id );
		}
	}

	private CAsStory FindStory( int a_iCategory, int a_iClass, string a_sTitle, string a_sStory )
	{
		List<CAsStory> list = CMonoSingleton<CParamManager>.Instance.m_StoryParam.GetAsStoryArray( a_iCategory, a_iClass, a_sTitle, a_sStory );
		// Only the first match is used; no match gives null, and nothing starts.
		return list.Count > 0 ? list[ 0 ] : null;
	}

	private void OpenCategory( int a_iCategory )
	{
		// The previous list gets Out before the new one gets In; 0 or an unknown value plays the
		// top animation instead.
		CloseCategory();
		m_iOpenCategory = a_iCategory;
		switch( a_iCategory )
		{
		case CATEGORY_SCHOOL:	if( m_StorySchool != null ){ m_StorySchool.In(); }	break;
		case CATEGORY_OTHER:	if( m_StoryOther != null ){ m_StoryOther.In(); }	break;
		case CATEGORY_IDOL:		if( m_StoryIdol != null ){ m_StoryIdol.In(); }		break;
		case CATEGORY_EVENT:	if( m_StoryEvent != null ){ m_StoryEvent.In(); }	break;
		default:				PlayAnimation( "StoryTopIn" );						break;
		}
	}

	private void CloseCategory()
	{
		switch( m_iOpenCategory )
		{
		case CATEGORY_SCHOOL:	if( m_StorySchool != null ){ m_StorySchool.Out(); }	break;
		case CATEGORY_OTHER:	if( m_StoryOther != null ){ m_StoryOther.Out(); }	break;
		case CATEGORY_IDOL:		if( m_StoryIdol != null ){ m_StoryIdol.Out(); }		break;
		case CATEGORY_EVENT:	if( m_StoryEvent != null ){ m_StoryEvent.Out(); }	break;
		}
	}

	/// <summary>
	/// The story's script comes from the story master; the adventure comes back here.
	/// </summary>
	public void StartStory( int a_iStoryID )
	{
		CMonoSingleton<CParamManager>.Instance.m_StoryParam.m_SelectedStoryMstID = a_iStoryID;

		CMstStory mst = CMonoSingleton<CTableManager>.Instance.m_MstStory;
		CMstStory.CMstStoryData data = null;
		if( mst != null && mst.mst_story != null ){
			for( int i = 0; i < mst.mst_story.Length; ++i ){
				if( mst.mst_story[ i ].id == a_iStoryID ){
					data = mst.mst_story[ i ];
					break;
				}
			}
		}
		// An id missing from the master is logged and the preselection is reset to -1, so the
		// table wait and Setup no longer try it.
		if( data == null ){
			Debug.LogError( "CStoryMain: story " + a_iStoryID + " is not in the story master" );
			CMonoSingleton<CParamManager>.Instance.m_StoryParam.m_SelectedStoryMstID = -1;
			return;
		}

		CAdventure.CAdventureCreateParam param = new CAdventure.CAdventureCreateParam();
		param.m_iScriptID = data.script_resource_id;
		param.m_iWordsID = data.script_word_resource_id;
		// The adventure returns here with default parameters, so FadeOut runs again on return.
		param.m_iBackSceneID = (int)CSceneList.eSCENE.eSTORY;
		param.m_BackSceneParam = new CStoryMainCreateParam();
		ChangeScene( (int)CSceneList.eSCENE.eADVENTURE, param );
	}

	private void ChangeScene( int a_iSceneID, CSceneBase.CCreateSceneParameter a_Param )
	{
		// Outside eMAIN the request is dropped, which also ignores a second request once
		// eCHANGE_SCENE is set.
		if( m_eState != eSTATE.eMAIN ){
			return;
		}
		m_iSceneID = a_iSceneID;
		m_NextParam = a_Param;
		m_eState = eSTATE.eCHANGE_SCENE;
	}

	/// <summary>
	/// 未読数: stories of the selection whose status is 0 (not read yet). 0 and empty strings
	/// select everything, as in CStoryParam.GetAsStoryArray.
	/// </summary>
	public int GetUnreadNum( int a_iCategory, int a_iClass, string a_sTitle, string a_sStory )
	{
		int iNum = 0;
		List<CAsStory> list = CMonoSingleton<CParamManager>.Instance.m_StoryParam.GetAsStoryArray( a_iCategory, a_iClass, a_sTitle, a_sStory );
		for( int i = 0; i < list.Count; ++i ){
			if( list[ i ].status == 0 ){
				iNum++;
			}
		}
		return iNum;
	}

	public void PlayAnimation( string a_sName )
	{
		if( m_Animator != null ){
			// Plays on layer 0 from normalized time 0, so playing the same state again restarts it
			// from the beginning.
			m_Animator.Play( a_sName, 0, 0.0f );
		}
	}

	/// <summary>
	/// 戻るボタン: the open list steps back first; from the top the scene goes home.
	/// </summary>
	public void OnClickBack()
	{
		if( m_eState != eSTATE.eMAIN ){
			return;
		}
		bool bHandled = false;
		switch( m_iOpenCategory )
		{
		// The open list handles Back first; a sort list returns true only while its sort popup is
		// open, and it closes that popup.
		case CATEGORY_SCHOOL:	bHandled = m_StorySchool != null && m_StorySchool.PressBackButton();	break;
		case CATEGORY_OTHER:	bHandled = m_StoryOther != null && m_StoryOther.PressBackButton();		break;
		case CATEGORY_IDOL:		bHandled = m_StoryIdol != null && m_StoryIdol.PressBackButton();		break;
		case CATEGORY_EVENT:	bHandled = m_StoryEvent != null && m_StoryEvent.PressBackButton();		break;
		}
		if( bHandled ){
			return;
		}
		if( m_iOpenCategory != 0 ){
			if( m_StoryTop != null ){
				// UpdateMain reopens whatever category the top menu reports, so the top menu is
				// reset before the view goes back to 0.
				m_StoryTop.Reset();
			}
			OpenCategory( 0 );
			return;
		}
		// Already at the top, so the scene goes home with no parameter.
		ChangeScene( (int)CSceneList.eSCENE.eHOME, null );
	}
}
