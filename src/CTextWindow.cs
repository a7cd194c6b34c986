/*
 * Drives the dialogue text window. Create builds a CText for the given line and character limits,
 * hands it the player name, and finds the progress labels, escape icon and Animator under the
 * window root. SetAnimTextName must then bind each label under the grid to a line slot, after
 * which the text setters address the slot picked by m_iLineCnt. Update advances the text and the
 * escape icon only while the system and script flags are both set; if only the script flag is set,
 * a touch restores the system flag and fades the window in. LateUpdate runs the shake
 * independently of visibility.
 */
using UnityEngine;

//=================================================
//@Brief:テキストウィンドウ管理クラス.
//=================================================

public class CTextWindow : CScriptWindow
{
	/// <summary>
	/// Chooses which axes UpdateShake randomizes: NORMAL moves x and y, PITCHING only y, ROLLING
	/// only x, and each of these keeps z.
	/// </summary>
	public enum eShake_Type
	{
		eST_NORMAL,
		eST_PITCHING,
		eST_ROLLING,
		eST_MAX,
	}

	//=================================================
	//@ メンバ変数.
	//=================================================
	private string[]	m_AnimTextName;
	/// <summary>
	/// Name of the speaker label that every SetSpeakerFromName writes to.
	/// </summary>
	private string		m_SpeakerName;
	private CText		m_Text;

	private bool	m_bKeyWaitFlag;

	//文章の行のカウントを保持.
	private int		m_iLineCnt;
	//行ごとにセンタリング計算を行ったか保持する.
	private bool[]	m_bCenterCalcFlag;
	/// <summary>
	/// Number of line slots; it sizes both arrays and bounds the reset, centering and size loops.
	/// </summary>
	private int		m_iLineMax;
	//センタリング切り替えのため保持.
	private UIGrid	m_Grid;

	private UILabel	m_MsgMaxLabel;	// テキストの全体数表示.(Guiに合わせて)
	private UILabel	m_MsgNowLabel;	// テキストの現在数表示.(Guiに合わせて)
	/// <summary>
	/// Shown in m_MsgNowLabel after each AddMsgCnt or SetMsgCnt.
	/// </summary>
	private int m_iMsgCnt;		// テキストの現在立ち上がり数.

	//UI画面の親ノード.
	private GameObject		m_TextWindowRoot;
	private UISprite		m_EscapeIcon;

	// テキスト録音のシステム値.
	private bool			m_bSystemVisible;
	/// <summary>
	/// The window counts as visible only when both flags are true. Create sets the system flag,
	/// while this one stays false until Fade(true, false).
	/// </summary>
	private bool			m_bScriptCmdVisible;

	// 使用するAnimator.
	private Animator		m_Animator;

	private bool			m_isShake = false;		// 振動中か.
	private eShake_Type		m_shakeType;			// 振動のタイプ.
	private float			m_shakeTime;			// 振動の残り時間.
	private float			m_shakeForce;			// 振動の力.
	/// <summary>
	/// Captured only when a shake starts from rest, so a shake restarted mid-shake still returns to
	/// the original position.
	/// </summary>
	private Vector3			m_shakeTempPosition;	// 振動するまえの座標を保存するためのテンポラリ変数.

	//=================================================
	/**
	* @return		無し
	* @brief		コンストラクタ
	* @param		無し
	*/
	//=================================================
	public CTextWindow()
	{
		Initialize();
	}

	//=================================================
	/**
	* @return		無し
	* @brief		初期化処理.
	* @param		無し
	*/
	//=================================================
	void Initialize()
	{
		m_AnimTextName		= null;
		m_SpeakerName		= string.Empty;
		m_Text				= null;
		m_bKeyWaitFlag		= false;
		m_iLineCnt			= 0;
		m_bCenterCalcFlag	= null;
		m_iLineMax			= 0;
		m_Grid				= null;

		m_bSystemVisible	= false;
		m_bScriptCmdVisible	= false;
		m_shakeTime			= 0;
		m_isShake			= false;
	}

	//=================================================
	/**
	* @param	(a_iLineMax)	文字を表示できる行数. 
	* @param	(a_iCharaMax)	行に表示できる文字数.
	* @return	無し
	* @brief	詳細項目作成.
	*/
	//=================================================
	public void Create( int a_iLineMax, int a_iCharaMax, int a_iFontSize , GameObject a_TextWindowObject )
	{
		Create();

		m_TextWindowRoot = a_TextWindowObject;
		
		m_iLineMax = a_iLineMax;
		m_bCenterCalcFlag = new bool[ m_iLineMax ];
		// Filled later by SetAnimTextName in the order of the grid's children.
		m_AnimTextName = new string[ m_iLineMax ];
		m_Text = new CText();
		m_Text.Create( a_iLineMax, a_iCharaMax, a_iFontSize );

		string name = string.Empty;
		// The player name stays empty when no player parameters exist.
		if( CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam() != null ){
			name = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam().name;
		}
		m_Text.SetPlayerName( name );
		m_Text.SetChangePlayerName( "＠×××××××" );

		// Textの進行状況をラベルから取得するよう変更.
		m_MsgNowLabel = m_TextWindowRoot.FindDeep ("NowMsgNum", true).GetComponent<UILabel> ();
		// The root must hold NowMsgNum, MaxMsgNum and a Window containing an EscapeIcon, and must
		// itself carry an Animator.
		m_MsgMaxLabel = m_TextWindowRoot.FindDeep ("MaxMsgNum", true).GetComponent<UILabel>();
		m_EscapeIcon = m_TextWindowRoot.FindDeep("Window",true).FindDeep("EscapeIcon",true).GetComponent<UISprite>() ;
		// テキスト録音のシステム値.
		m_bSystemVisible		= true;

		m_Animator = m_TextWindowRoot.GetComponent<Animator>();
	}

	//=================================================
	/**
	* @return	無し
	* @brief	メイン処理.
	* @param	"a_fDeltaTime"	更新間隔
	*/
	//=================================================
	public void Update( float a_fDeltaTime )
	{
		// Text only advances while visible, so a hidden window freezes the text animation.
		if( IsVisible() )
		{
			base.Update( a_fDeltaTime );
	
			//文字送り.
			m_Text.Update( a_fDeltaTime );
	
			//エスケープアイコンのアニメーション.
			if((m_EscapeIcon.alpha <= 0.0f ) && (m_Text.GetAnimEnd())){
				// The icon fades in, with its scale tween restarted, once the text animation has
				// ended and the icon is fully transparent. It fades out when text is animating and
				// the icon is fully opaque. Testing the alpha extremes keeps each tween from being
				// restarted every frame.
				m_EscapeIcon.GetComponent<TweenScale>().ResetToBeginning();
				m_EscapeIcon.GetComponent<TweenAlpha>().PlayForward();
			}else if((m_EscapeIcon.alpha >= 1.0f ) && (!m_Text.GetAnimEnd())){
				m_EscapeIcon.GetComponent<TweenAlpha>().PlayReverse();
			}

		}
		else if( m_bScriptCmdVisible ) // テキスト録音表示中の場合.
		{
			// タッチ処理
			CTouch touch = CSingleton<CTouch>.Instance;
			
			// Reached only when the script flag is set but the system flag is not; a tap sets the
			// system flag and plays the In animation.
			if( touch.GetTouchBegan( 0 ) )
			{
				Fade( true, true ); // テキスト録音のフェードイン処理を行う
			}
		}
	}

	public void LateUpdate( float a_fDeltaTime )
	{
		// The shake advances here without the visibility check, so it keeps running while the
		// window is hidden.
		UpdateShake(a_fDeltaTime);
	}

	//テキストウィンドウが表示中か.
	public bool IsVisible()
	{
		return m_bSystemVisible && m_bScriptCmdVisible;
	}

	//=================================================
	/**
	* @retun	無し
	* @brief	話者名セット.
	* @param	(a_Name)				話者名.
	*/
	//=================================================
	public void SetSpeakerFromName( string a_Name )
	{
		m_Text.SetTextDataFromName( m_SpeakerName, a_Name, -1.0f );
	}

	//=================================================
	/**
	* @retun	無し
	* @brief	話者の名前セット.
	* @param	(a_Name)				話者人数分のobjectの名前.
	*/
	//=================================================
	public void SetSpeakerTextName( string a_Name )
	{
		m_SpeakerName = a_Name;
	}
	
	//=================================================
	/**
	* @retun	無し
	* @brief	台詞の名前セット.
	* @param	(a_TextRootName)		台詞の親objectの名前.
	*/
	//=================================================
	public void SetAnimTextName( string a_TextRootName )
	{
		// Finds the grid by global object name; its children, in transform order, become line
		// slots 0 upward, and each label is found again by name before being registered with CText
		// at that index.
		m_Grid = GameObject.Find( a_TextRootName ).GetComponent<UIGrid>();
		
		int idx = 0;
		foreach ( Transform item in m_Grid.transform )
		{
			UILabel label = item.GetComponent<UILabel>();
			m_AnimTextName[ idx ] = label.name;
			UILabel text = GameObject.Find( m_AnimTextName[ idx ] ).GetComponent<UILabel>();
			m_Text.SetGuiTextObj( text, idx );
			idx++;
		}
	}

	//=================================================
	/**
	* @return	無し
	* @brief	Textクラスの各テキスト名称を指定して、テキスト情報を設定.
	* @param	(a_String)				文字列
	*/
	//=================================================
	public void SetTextDataFromName( string a_String , float a_fTime = 0.0f )
	{
		// Writes into the slot chosen by m_iLineCnt, so AddLineCnt must run between lines, and the
		// count must stay below m_iLineMax.
		m_Text.SetTextDataFromName( m_AnimTextName[ m_iLineCnt ], a_String , a_fTime );
	}

	//=================================================
	/**
	* @return	無し
	* @brief	Textクラスの各テキスト名称を指定して、テキスト情報を追加.
	* @param	(a_String)				文字列
	*/
	//=================================================
	public void AddTextDataFromName( string a_String , float a_fTime = 0.0f )
	{
		m_Text.AddTextDataFromName( m_AnimTextName[ m_iLineCnt ], a_String , a_fTime );
	}
	//=================================================
	/**
	* @param	(a_bFlag)	アニメーション終了フラグ.
	* @return	無し
	* @brief	アニメーション強制終了フラグ設定.
	*/
	//=================================================
	public void SetForcedAnimEndFlag( bool a_bFlag )
	{
		m_Text.SetForcedAnimEndFlag( a_bFlag );
	}

	//=================================================
	/**
	* @return	アニメーション終了フラグ.
	* @brief	アニメーション終了フラグ.
	*/
	//=================================================
	public bool GetAnimEnd()
	{
		return m_Text.GetAnimEnd();
	}

	//=================================================
	/**
	* @return	無し
	* @brief	テキストウィンドウのリセット.
	*/
	//=================================================
	public void TextReset()
	{
		m_Text.Reset();
		m_iLineCnt = 0;
		for( int i = 0; i < m_iLineMax; ++i ){
			m_bCenterCalcFlag[ i ] = false;
		}
	}

	//=================================================
	/**
	* @return	無し
	* @brief	行べつのカウントの自動計算.
	*/
	//=================================================
	public void AddLineCnt()
	{
		// 行の進行値を変更.
		m_iLineCnt++;

		// Phrasesの値を変更.
		m_Text.SetAnimTextUseNum( m_iLineCnt );

	}

	/**
	* @retun	無し
	* @brief	行単位の大きさを調整.
	* @param	(a_iCharaMax)		文字表示量.
	*/
	//=================================================
	public void SetLineCharaMax( int a_iCharaMax )
	{
		// Applies the limit to the current line only.
		m_Text.SetLineCharaMax( m_iLineCnt , a_iCharaMax );
	}
	//=================================================
	/**
	* @retun	無し
	* @brief	中央ぞろえをするかの設定.
	* @param	(a_eFlag)		センターのフラグ.
	*/
	//=================================================
	public void SetCenter( CText.eCENTERING_TYPE a_eFlag )
	{
		// Changing the centering mode repositions the grid at once, so SetAnimTextName must have
		// set m_Grid first.
		m_Text.CenteringFlag = a_eFlag;
		m_Grid.Reposition();
	}

	//=================================================
	/**
	* @retun	無し
	* @brief	テキストのセンタリング計算.
	*/
	//=================================================
	public void SetTextCenteringCalc()
	{
		// センターフラグがEND
		if( m_Text.CenteringFlag == CText.eCENTERING_TYPE.END ){
			// END skips centering entirely; any other mode marks and recomputes every line slot,
			// whether filled or not.
			return;
		}

		// 行数分ループ.
		for( int iCnt = 0; iCnt < m_iLineMax; ++iCnt ){
			// 行数に対応する配列の設定.
			m_bCenterCalcFlag[ iCnt ] = true;
			m_Text.SetTextCenteringCalc( iCnt );

		}
	}

	//=================================================
	/**
	* @param	(a_fSize)	大きさ.
	* @retun	無し
	* @brief	大きさセット.
	*/
	//=================================================
	public void SetAnimTextSizeFromName( float a_fSize )
	{
		// Applies the same size to every line label by name.
		for( int i = 0; i < m_iLineMax; ++i )
		{
			m_Text.SetAnimTextSizeFromName( m_AnimTextName[i], a_fSize );
		}
	}

	//=================================================
	/**
	* @param	(a_bFlag)	キー待ちフラグ.
	* @retun	無し
	* @brief	スクリプトが止まるかのセット.
	*/
	//=================================================
	public bool KeyWaitFlag
	{
		 get{ return m_bKeyWaitFlag; }
		 set{ m_bKeyWaitFlag = value; }
	}

	//=================================================
	/**
	* @param	無し
	* @retun	無し
	* @brief	テキストの進行状態を増加.
	*/
	//=================================================
	public void AddMsgCnt() 
	{ 
		// Increments the count and shows it; SetAllTapNum sets the total shown beside it.
		m_iMsgCnt++;
		m_MsgNowLabel.text = m_iMsgCnt.ToString();
	}
	
	//=================================================
	/**
	* @param	a_iCnt	テキストの進行状態のセット.
	* @retun	無し
	* @brief	テキストの進行状態をセットする.
	*/
	//=================================================
	public void SetMsgCnt( int a_iCnt )
	{ 
		m_iMsgCnt = a_iCnt;
		m_MsgNowLabel.text = m_iMsgCnt.ToString();
	}

	//=================================================
	/**
	* @param	(a_iNum)	最大行数.
	* @retun	無し
	* @brief	行数最大数を設定する.
	*/
	//=================================================
	public void SetAllTapNum( int a_iNum )
	{
		// Only this setter tolerates a missing label.
		if(m_MsgMaxLabel == null )
			return;

		m_MsgMaxLabel.text = a_iNum.ToString();
	}

	/**
	* @param	(bool a_IsFadein) 開始が表示時 or 非表示時
	* @param	(bool a_IsSystem) 表示・非表示を行うのは System か ScriptCmd(トーク録音中に表示したくないもの全般)
	* @retun	無し
	* @brief	トーク録音子供の表示、非表示を行う.
	*/
	public void Fade( bool a_IsFadein, bool a_IsSystem = true )
	{
		// Each call changes just one of the two flags, but always restarts the In or Out animation
		// from its beginning. For example, after Fade(false, false), a call to Fade(true, true)
		// plays In while IsVisible stays false, because the script flag is still clear.
		if ( a_IsFadein )
		{
			if ( a_IsSystem ) 
			{
				m_bSystemVisible = true;
			}
			else
			{
				m_bScriptCmdVisible = true;
			}
			
			m_Animator.Play("TextWindowIn", 0, 0.0f);
		}
		else
		{
			if ( a_IsSystem ) 
			{
				m_bSystemVisible = false;
			}
			else
			{
				m_bScriptCmdVisible = false;
			}
			
			m_Animator.Play("TextWindowOut", 0, 0.0f);
		}
	}
	
	/**
	* @param	無し
	* @retun	無し
	* @brief	トーク録音の表示、非表示のアニメーションが終了したかを取得する
	*/
	public bool IsFadeEnd()
	{
		bool IsEnd = false;
		
		AnimatorStateInfo info = m_Animator.GetCurrentAnimatorStateInfo(0);
		
		// A fade counts as finished once layer 0 is in TextWindowOutWait or TextWindowInWait.
		IsEnd = info.IsName("TextWindowOutWait") || info.IsName("TextWindowInWait");
		
		return IsEnd;
	}
	
	/**
	* @param	(eShake_Type a_Type)		シェイクのタイプ.
	* @param	(float a_Time)				シェイク時間.
	* @param	(float a_Force)				シェイクの強さ.
	* @retun	無し
	* @brief	トーク録音の表示窓の振動.
	*/
	public void Shake( eShake_Type a_Type, float a_Time, float a_Force )
	{
		// 振動する前の座標を保持しておく.
		if( !m_isShake )
		{
			m_shakeTempPosition = m_TextWindowRoot.transform.localPosition;
		}
		
		// A new call replaces time, force and type even during a shake.
		m_shakeTime = a_Time;
		m_shakeForce = a_Force;
		m_shakeType = a_Type;
		m_isShake = true;
	}
	
	//=================================================
	/**
	* @retun	無し
	* @brief	トーク録音の表示窓の振動をスキップする.
	*/
	//=================================================
	public void SkipShake()
	{
		if( m_isShake == false )
		{
			return;
		}

		// 振動残り時間を終了させておく.
		m_shakeTime = -1;
		UpdateShake( 0 );
	}

	//=================================================
	/**
	* @retun	bool :trueなら振動終了、falseなら振動中 
	* @brief	振動が終了したかどうかを取得する			
	*/
	//=================================================
	public bool IsShakeEnd()
	{
		return !m_isShake;
	}
	
	//=================================================
	/**
	* @param	float a_fDeltaTime : 更新間隔.
	* @retun	無し
	* @brief	振動の更新を行う			
	*/
	//=================================================
	private void UpdateShake( float a_fDeltaTime )
	{
		if( !m_isShake ) return;	// 振動していない時は何もしない.
		if( m_shakeTime > 0.0f )
		{
			// シェイクの残り時間があるので、揺らす.
			Vector3 newPosition = m_shakeTempPosition + ( Random.insideUnitSphere * m_shakeForce );
			switch( m_shakeType )
			{
				case eShake_Type.eST_NORMAL:
					newPosition.z = m_shakeTempPosition.z;
					break;
				case eShake_Type.eST_PITCHING:
					newPosition.x = m_shakeTempPosition.x;
					newPosition.z = m_shakeTempPosition.z;
					break;
				case eShake_Type.eST_ROLLING:
					newPosition.y = m_shakeTempPosition.y;
					newPosition.z = m_shakeTempPosition.z;
					break;
			}
			m_TextWindowRoot.transform.localPosition = newPosition;
		}
		else
		{
			// 振動を終了.
			m_TextWindowRoot.transform.localPosition = m_shakeTempPosition;
			m_isShake = false;
		}
		// Time counts down after the move, so the frame that brings it to zero or below still
		// shakes, and the following call restores. For example, 0.05 s left with a 0.05 s step
		// shakes once more and then ends.
		m_shakeTime -= a_fDeltaTime;
	}
}
