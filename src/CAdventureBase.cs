using UnityEngine;

//=================================================
//@Brief:スクリプトで動くシーンの基底.
//  Holds the script engine, the text and select windows and the stage nodes (standing positions,
//  top) that the script's commands use; the adventure and the gacha wait scenes derive from it.
//=================================================
public class CAdventureBase : CSceneBase
{
	/// <summary>立ち位置.</summary>
	public enum eSTANDING_POS
	{
		eLEFT = 0,
		eCENTER,
		eRIGHT,
		eMAX,
	}

	protected const int TEXT_LINE_MAX	= 3;	// テキストの行数
	protected const int TEXT_CHARA_MAX	= 24;	// 1行の文字数
	protected const int TEXT_FONT_SIZE	= 28;

	//=================================================
	//@ シーンの設定.
	//=================================================
	/// <summary>Names of the standing position nodes under the top node, by eSTANDING_POS.</summary>
	public string[]		m_StandingPositionName = new string[] { "StandingPosLeft", "StandingPosCenter", "StandingPosRight" };
	public GameObject	m_TopObj;				// 立ち位置の親
	public GameObject	m_TextWindowObj;		// テキストウィンドウ
	public string		m_TextRootName = "TextGrid";	// 台詞ラベルの並ぶグリッド
	public string		m_SpeakerTextName = "SpeakerName";	// 話者ラベル
	public GameObject	m_SelectWindowObj;		// 選択ウィンドウ
	public GameObject	m_ChoicesObj;			// 選択肢のひな形

	//=================================================
	//@ メンバ変数.
	//=================================================
	[System.NonSerialized]
	public CScriptEngine	m_ScriptEngine;
	[System.NonSerialized]
	public CTextWindow		m_TextWindow;
	[System.NonSerialized]
	public CSelectWindow	m_SelectWindow;
	[System.NonSerialized]
	public float			m_fDeltaTime;		// スクリプトの更新間隔
	[System.NonSerialized]
	public float			m_fAccelTime = 1.0f;	// 更新の倍率
	[System.NonSerialized]
	public float			m_fAdvTime;			// 経過時間
	[System.NonSerialized]
	public float			m_fAutoTime;		// 自動送りの時間
	[System.NonSerialized]
	public int[]			m_iTargetIdx;

	protected int			m_iWordsNum;		// 単語データの番号
	protected int			m_iScriptLoadHandle = -1;
	protected int			m_iWordsLoadHandle = -1;
	protected UnityEngine.Object	m_ScriptData;
	protected UnityEngine.Object	m_WordsData;
	protected Transform[]	m_StandingPos;
	protected Transform[]	m_StandingPosOffset;

	//=================================================
	/**
	* @brief		初期化.
	*/
	//=================================================
	protected void Initialize()
	{
		m_fDeltaTime = 0.0f;
		m_fAccelTime = 1.0f;
		m_fAdvTime = 0.0f;
		m_fAutoTime = 0.0f;
		m_iWordsNum = 0;
		m_ScriptData = null;
		m_WordsData = null;
		CreateStandingPos();
	}

	/// <summary>
	/// The standing position nodes (and an offset node under each, which the characters are
	/// attached to) are found under the top node, or made there when the scene has none.
	/// </summary>
	private void CreateStandingPos()
	{
		if( m_TopObj == null ){
			m_TopObj = new GameObject( "AdvTop" );
			m_TopObj.transform.parent = transform;
		}
		m_StandingPos = new Transform[ m_StandingPositionName.Length ];
		m_StandingPosOffset = new Transform[ m_StandingPositionName.Length ];
		for( int i = 0; i < m_StandingPositionName.Length; ++i ){
			Transform pos = m_TopObj.transform.Find( m_StandingPositionName[ i ] );
			if( pos == null ){
				pos = new GameObject( m_StandingPositionName[ i ] ).transform;
				pos.parent = m_TopObj.transform;
			}
			Transform offset = pos.Find( "Offset" );
			if( offset == null ){
				offset = new GameObject( "Offset" ).transform;
				offset.parent = pos;
			}
			m_StandingPos[ i ] = pos;
			m_StandingPosOffset[ i ] = offset;
		}
	}

	/// <summary>単語データの番号 (言語).</summary>
	protected void SetWordsNum( int a_iNum )
	{
		m_iWordsNum = a_iNum;
	}

	//=================================================
	/**
	* @brief		テキストウィンドウ作成. The window is made only when the scene holds its
	*				content (the labels it reads); otherwise the script runs without one.
	*/
	//=================================================
	protected void TextWindowCreate()
	{
		m_TextWindow = null;
		m_SelectWindow = null;

		if( m_TextWindowObj != null && m_TextWindowObj.FindDeep( "NowMsgNum", true ) != null ){
			m_TextWindow = new CTextWindow();
			m_TextWindow.Create( TEXT_LINE_MAX, TEXT_CHARA_MAX, TEXT_FONT_SIZE, m_TextWindowObj );
			m_TextWindow.SetSpeakerTextName( m_SpeakerTextName );
			if( GameObject.Find( m_TextRootName ) != null ){
				m_TextWindow.SetAnimTextName( m_TextRootName );
			}
		}else{
			Debug.LogWarning( name + ": no text window content, messages are not shown" );
		}

		// Likewise the select window works with its window only when it holds the choice anchor.
		GameObject selectObj = m_SelectWindowObj;
		if( selectObj != null && selectObj.FindDeep( "ChoicesAnchor", true ) == null ){
			selectObj = null;
		}
		m_SelectWindow = new CSelectWindow();
		m_SelectWindow.Create( selectObj, m_ChoicesObj );
	}

	//=================================================
	/**
	* @brief		スクリプトの読み込み開始. Script and words are read from the Resources folder.
	*/
	//=================================================
	protected void LoadScript( string a_sScriptPath, string a_sWordsPath )
	{
		m_ScriptData = string.IsNullOrEmpty( a_sScriptPath ) ? null : Resources.Load( a_sScriptPath );
		m_WordsData = string.IsNullOrEmpty( a_sWordsPath ) ? null : Resources.Load( a_sWordsPath );
		if( m_ScriptData == null ){
			Debug.LogError( name + ": script not found: " + a_sScriptPath );
		}
	}

	/// <summary>
	/// True when what was asked for has loaded; the script is handed to the engine then.
	/// </summary>
	protected bool Load()
	{
		if( m_ScriptEngine != null && m_ScriptData != null && !m_ScriptEngine.IsLoad() ){
			m_ScriptEngine.SetScriptData( m_ScriptData, m_WordsData );
		}
		return true;
	}

	//=================================================
	/**
	* @brief		終了処理: the actors that the script made are released.
	*/
	//=================================================
	protected void EndRelease()
	{
		if( m_ScriptEngine == null ){
			return;
		}
		CScriptParam param = m_ScriptEngine.GetScriptParam();
		for( int i = 0; i < param.m_ActorParam.Length; ++i ){
			for( int j = 0; j < param.m_ActorParam[ i ].Length; ++j ){
				if( param.m_ActorParam[ i ][ j ].m_iHandle != -1 ){
					CMonoSingleton<CActorManager>.Instance.Detach( param.m_ActorParam[ i ][ j ].m_iHandle );
				}
			}
		}
		m_ScriptEngine = null;
	}

	//=================================================
	//@ スクリプトから参照されるもの.
	//=================================================
	public Transform GetTopTransform()
	{
		return m_TopObj != null ? m_TopObj.transform : null;
	}

	public Transform GetStandingPosTransform( eSTANDING_POS a_ePos )
	{
		return m_StandingPos[ (int)a_ePos ];
	}

	public Transform GetStandingPosOffsetTransform( eSTANDING_POS a_ePos )
	{
		return m_StandingPosOffset[ (int)a_ePos ];
	}

	/// <summary>
	/// Fades the characters in (0) or out (1) through the render texture fade.
	/// </summary>
	public void StartRenderTex( int a_iFadeInOutNum, float a_fFadeTime, CCharacter[] a_Actor )
	{
		CRenderTexFadeManager fade = CMonoSingleton<CRenderTexFadeManager>.Instance;
		if( a_iFadeInOutNum == 0 ){
			fade.FadeIn( a_fFadeTime );
		}else{
			fade.FadeOut( a_fFadeTime );
		}
		for( int i = 0; i < a_Actor.Length; ++i ){
			if( a_Actor[ i ] != null ){
				a_Actor[ i ].SetActive( a_iFadeInOutNum == 0 );
			}
		}
	}

	public CTextWindow GetTextWindow()
	{
		return m_TextWindow;
	}

	public CSelectWindow GetSelectWindow()
	{
		return m_SelectWindow;
	}
}
