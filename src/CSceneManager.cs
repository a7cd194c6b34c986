// Callers name the scene manager CSceneManager, CScene and CSceneMgr: the three are one class.
global using CScene = CSceneManager;
global using CSceneMgr = CSceneManager;

using System.Collections;
using UnityEngine;

/// <summary>
/// シーン管理クラス
/// <para>シーンIDは CSceneList.eSCENE の値で、CSceneList.m_SceneInfo のシーンを読み込みます</para>
/// <para>幕を掛けて(CFadeManager.FadeIn)から読み込み、生成パラメータは CSceneBase 経由で次のシーンへ渡します。幕を外すのは次のシーンです</para>
/// </summary>
public class CSceneManager : CMonoSingleton<CSceneManager>
{
	//シーンリスト(CSceneList.eSCENE と同じ値)
	public enum eSCENE_LIST
	{
		/// <summary>
		/// Each value equals a CSceneList.eSCENE member, so casting it to int gives the index that
		/// ChangeScene checks against CSceneList.m_SceneInfo.
		/// </summary>
		eSCENE_TITLE				= CSceneList.eSCENE.eTITLE,
		eSCENE_HOME					= CSceneList.eSCENE.eHOME,
		eSCENE_RESOURCE_DOWNLOAD	= CSceneList.eSCENE.eRESOURCE_DOWNLOAD,
		eSCENE_AFTER_TITLE			= CSceneList.eSCENE.eAFTER_TITLE,
	}

	//シーンID(CSceneList.eSCENE と同じ値)
	public enum eSCENE_ID
	{
		Home					= CSceneList.eSCENE.eHOME,
		Profile					= CSceneList.eSCENE.ePROFILE,
		IdolSelect				= CSceneList.eSCENE.eIDOL_SELECT,
		SCENE_ID_STORY			= CSceneList.eSCENE.eSTORY,
		SCENE_ID_SELECT_MUSIC	= CSceneList.eSCENE.eMUSIC_SELECT,
	}

	//シーンID(CSceneList.eSCENE と同じ値)
	public enum eSceneID
	{
		SID_HOME				= CSceneList.eSCENE.eHOME,
		SID_SHOP				= CSceneList.eSCENE.eSHOP,
		SID_GACHA_SELECT		= CSceneList.eSCENE.eGACHA,
		SID_GACHA_PRODUCTION	= CSceneList.eSCENE.eGACHA_PRODUCTION,
		LiveSongSelect			= CSceneList.eSCENE.eMUSIC_SELECT,
		MyRoom					= CSceneList.eSCENE.eMUSIC_RESULT,	// クリアしたライブの結果画面
		/// <summary>
		/// This has the same value as SID_HOME, so either name leads to the home scene.
		/// </summary>
		ContinueReset			= CSceneList.eSCENE.eHOME,
	}

	//シーン番号(CSceneList.eSCENE と同じ値)
	public enum SCENE_INDEX
	{
		SI_HOME			= CSceneList.eSCENE.eHOME,
		SI_PRESENT		= CSceneList.eSCENE.ePRESENT,
		SI_CLASS_SELECT	= CSceneList.eSCENE.eIDOL_SELECT,
		SI_PROFILE		= CSceneList.eSCENE.ePROFILE,
		SI_MUSIC_SELECT	= CSceneList.eSCENE.eMUSIC_SELECT,
		SI_TREND		= CSceneList.eSCENE.eACTIVITY,
		SI_ICON			= CSceneList.eSCENE.eCOS_CATALOG,
		SI_FRIEND		= CSceneList.eSCENE.eFRIEND,
		SI_MAX			= CSceneList.eSCENE.eMAX,
	}

	//シーン種別(CSceneList.eSCENE と同じ値)
	public enum eSCENE_TYPE
	{
		Home					= CSceneList.eSCENE.eHOME,
		ItemList				= CSceneList.eSCENE.eITEM_LIST,
		eResourceDownloadSceen	= CSceneList.eSCENE.eRESOURCE_DOWNLOAD,
	}

	//シーン分類(CSceneList.eSCENE と同じ値)
	public enum eSceneCategories
	{
		eSC_TITLE		= CSceneList.eSCENE.eTITLE,
		eSC_PROLOGUE	= CSceneList.eSCENE.eAFTER_TITLE,	// プロローグは CAfterTitle が再生する
	}

	/// <summary>
	/// This stays -1 until the first accepted change; while it is -1, GetSceneID finds the scene by
	/// the loaded scene's name instead.
	/// </summary>
	private int		m_iSceneID = -1;				// 現在のシーンID
	private bool	m_bChangeScene = false;			// シーン切り替え中
	/// <summary>
	/// The next ChangeScene that passes all its checks clears this, so it allows one same-scene
	/// change and then lapses, even when that change went to a different scene.
	/// </summary>
	private bool	m_bApplySameSceneOnce = false;	// 次の一回だけ同じシーンへの切り替えを許す

	/// <summary>
	/// 初期化: シーンをまたいで残す
	/// </summary>
	public override void OnInitialize()
	{
		// Unity keeps only root objects across scene loads, so the call is made only for an object
		// with no parent; a child manager lives or dies with its parent.
		if ( transform.parent == null ) {
			DontDestroyOnLoad( gameObject );
		}
	}

	/// <summary>
	/// シーン切り替え
	/// </summary>
	/// <param name="a_iSceneID">移行シーンID(CSceneList.eSCENE)</param>
	/// <param name="a_param">次のシーンへのパラメータ</param>
	/// <param name="isFadeSkip">フェードを省くか</param>
	/// <param name="fadeInterval">フェード時間(秒)</param>
	/// <param name="a_iLoopMotion">固定ループモーションフラグ</param>
	/// <param name="a_Callback">読み込み直前に呼ぶ処理</param>
	public void ChangeScene( int a_iSceneID, CSceneBase.CCreateSceneParameter a_param = null, bool isFadeSkip = false, float fadeInterval = 0.2f, int a_iLoopMotion = 0, System.Action a_Callback = null )
	{
		// A rejected ID logs and returns before any state changes, so no fade starts and the busy
		// flag stays clear.
		if ( a_iSceneID < 0 || a_iSceneID >= CSceneList.m_SceneInfo.Length ) {
			Debug.LogError( "CSceneManager.ChangeScene: unknown scene id " + a_iSceneID );
			return;
		}
		// A second request during a change is dropped, not queued.
		if ( m_bChangeScene ) {
			Debug.LogWarning( "CSceneManager.ChangeScene: already changing scene, " + a_iSceneID + " ignored" );
			return;
		}
		// A change to the scene itself that carries its create parameter (the gacha production's retry) loads it again.
		if ( IsSameScene( a_iSceneID ) && !m_bApplySameSceneOnce && a_param == null ) {
			Debug.LogWarning( "CSceneManager.ChangeScene: same scene " + a_iSceneID + " ignored" );
			return;
		}
		// Example: on home with the flag false, ChangeScene(home) without a parameter returns
		// above; after SetApplySameSceneOnce(true) it passes, and the flag drops back to false
		// here.
		m_bApplySameSceneOnce = false;
		// The flag is set before the coroutine starts so further calls in the same frame are
		// refused; ChangeSceneProc clears it after the load.
		m_bChangeScene = true;
		StartCoroutine( ChangeSceneProc( a_iSceneID, a_param, isFadeSkip, fadeInterval, a_Callback ) );
	}

	/// <summary>
	/// シーン切り替え(種別指定)
	/// </summary>
	public void ChangeScene( eSCENE_TYPE a_eType, CSceneBase.CCreateSceneParameter a_param = null, bool isFadeSkip = false, float fadeInterval = 0.2f )
	{
		// This forwards with the default loop motion and no callback.
		ChangeScene( (int)a_eType, a_param, isFadeSkip, fadeInterval );
	}

	/// <summary>
	/// シーン切り替え(分類指定)
	/// </summary>
	public void ChangeScene( eSceneCategories a_eCategory, CSceneBase.CCreateSceneParameter a_param = null, bool isFadeSkip = false, float fadeInterval = 0.2f )
	{
		ChangeScene( (int)a_eCategory, a_param, isFadeSkip, fadeInterval );
	}

	private IEnumerator ChangeSceneProc( int a_iSceneID, CSceneBase.CCreateSceneParameter a_param, bool isFadeSkip, float fadeInterval, System.Action a_Callback )
	{
		CSceneList.stSceneInfo info = CSceneList.m_SceneInfo[a_iSceneID];
		Debug.Log( "ChangeScene " + info.m_sceneName + " (" + info.m_className + ")" );

		// 幕を掛ける(外すのは次のシーン)
		if ( !isFadeSkip ) {
			CMonoSingleton<CFadeManager>.Instance.FadeIn( fadeInterval );
			// This polls once a frame until the fade ends, so the load starts only after the
			// screen is covered.
			while ( CMonoSingleton<CFadeManager>.Instance.IsFade() ) {
				yield return null;
			}
		}

		// The callback runs with the screen covered and before the new scene is requested.
		if ( a_Callback != null ) {
			a_Callback();
		}

		// 読み込み(パラメータは CSceneBase が次のシーンへ渡す)
		m_iSceneID = a_iSceneID;
		// The ID was recorded just before this, so GetSceneID already reports the target while it
		// loads.
		CSceneBase.LoadSceneWithParam( a_param, info.m_sceneName );
		// The busy flag stays set for one more frame after the load request, so ChangeScene calls
		// in that frame are still refused.
		yield return null;

		m_bChangeScene = false;
	}

	/// <summary>
	/// 現在のシーンと同じか
	/// </summary>
	public bool IsSameScene( int a_iSceneID )
	{
		return GetSceneID() == a_iSceneID;
	}

	/// <summary>
	/// 次の一回だけ同じシーンへの切り替えを許す
	/// </summary>
	public void SetApplySameSceneOnce( bool a_bFlag )
	{
		m_bApplySameSceneOnce = a_bFlag;
	}

	/// <summary>
	/// シーン切り替えが終わっているか
	/// </summary>
	public bool IsChangeSceneEnd()
	{
		return !m_bChangeScene;
	}

	/// <summary>
	/// シーン切り替え中か
	/// </summary>
	public bool GetChangeSceneFlag()
	{
		return m_bChangeScene;
	}

	/// <summary>
	/// 現在のシーンID(切り替えを経ていなければ読み込まれているシーン名から引く)
	/// </summary>
	public int GetSceneID()
	{
		// Application.loadedLevelName is the name of the loaded scene; the first entry of
		// m_SceneInfo with that name wins, and -1 comes back when none matches.
		if ( m_iSceneID < 0 ) {
			string name = Application.loadedLevelName;
			for ( int i = 0; i < CSceneList.m_SceneInfo.Length; i++ ) {
				if ( CSceneList.m_SceneInfo[i].m_sceneName == name ) {
					return i;
				}
			}
		}
		return m_iSceneID;
	}
}
