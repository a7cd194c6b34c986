/*
 * Keeps a fixed-size, scrolling log of spoken lines. Create clones one template row under the grid
 * into a pool of hidden rows. AddLog fills the next unused row with a speaker, the words (after a
 * player-name substitution) and an optional voice cue, then resizes the row's collider and stacks
 * the row below the previous one. Tapping a row replays its voice through the sound manager and
 * stops any earlier replay. The back button goes through press, release and animation-finished;
 * only a finish that follows a release hides the log, stops the replay and runs the registered
 * callbacks.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

//=================================================
//@Brief		Script-Lua/C#(.cs) ログクラス.
//=================================================
public class CBackLog : MonoBehaviour
{
	//本文表示部.
	public UIScrollView m_View = null;

	//親ノード.
	public GameObject m_Grid = null;

	/// <summary>
	/// Pool size fixed by Create; once m_iEntryNum reaches it, AddLog drops every further entry.
	/// </summary>
	private int					m_iEntryMax = 0;	// ログ登録最大数.
	/// <summary>
	/// Index of the next unused row; it only grows, so rows fill in order from 0.
	/// </summary>
	private int					m_iEntryNum = 0;	// ログ登録数.
	/// <summary>
	/// One pooled row: its object, the two labels found inside it, and the voice sheet and cue that
	/// LabelOnClick replays.
	/// </summary>
	private struct sLogData
	{
		public GameObject m_ItemObj;				// ログ表示オブジェクト.
		public UILabel m_SpeakerLogLabel;			// ログ表示[話者名].
		public UILabel m_WordsLogLabel;				// ログ表示[セリフ].
		public int m_iVoiceFileID;					// ボイスファイルのCRIFSの番号.
		/// <summary>
		/// A cue of 0 or below means the row has no voice: AddLog hides its icon and LabelOnClick
		/// plays nothing.
		/// </summary>
		public int m_iCueID;						// ボイスファイル内の再生番号.
	};
	private sLogData[]			m_LogData = null;	// ログデータ.
	/// <summary>
	/// Replacement text for AddLog's Regex.Replace; Regex.Replace rejects a null replacement, so
	/// SetPlayerName must run before the first AddLog.
	/// </summary>
	private string				m_sPlayerName = null;				// プレイヤー名.
	/// <summary>
	/// Used as a regular-expression pattern, so characters with regex meaning are not matched
	/// literally; like the player name, it must be set before the first AddLog.
	/// </summary>
	private string				m_sChangePlayerName = null;			// プレイヤー名に変えたい名前群.

	// コールバック.
	public List< EventDelegate >	m_Event			= new List< EventDelegate >();

	private bool				m_bVisible			= false;		// ログ表示中=true.
	/// <summary>
	/// -1 means no replay has been started; otherwise it holds the handle from CSoundManager.Play,
	/// kept so the next tap or closing the log can stop that voice.
	/// </summary>
	private int					m_iLabelTouchVoiceHandle = -1;	// ラベルタッチ時に鳴らす音声のハンドル.

	//=================================================
	private enum eBACK_BUTTON_STATE
	{
		eBACK_BUTTON_NONE,			// 通常.
		eBACK_BUTTON_PRESS,			// 押している.
		eBACK_BUTTON_RELEASE		// 離した.
	};
	/// <summary>
	/// Only BackButtonRelease sets RELEASE, and BackButtonAnimFinish acts only in that state.
	/// </summary>
	private eBACK_BUTTON_STATE		m_BackButtonState = eBACK_BUTTON_STATE.eBACK_BUTTON_NONE;

	//=================================================
	/**
	* @return		無し
	* @brief		初期化.
	*				スクリプトファイル読み込みの時に使用する.
	* @param		無し
	*/
	//=================================================
	void Start()
	{
		Initialize();
	}
	
	//=================================================
	/**
	* @return		無し
	* @brief		初期化.
	*				スクリプトファイル読み込みの時に使用する.
	* @param		無し
	*/
	//=================================================
	void Initialize()
	{
		m_iEntryMax = 0;
		m_bVisible = false;
		m_BackButtonState = eBACK_BUTTON_STATE.eBACK_BUTTON_NONE;
	}

	//=================================================
	/**
	* @return		無し
	* @brief		詳細項目作成.
	* @param		無し
	*/
	//=================================================
	public void Create( int a_iEntryMax )
	{
		m_iEntryMax = a_iEntryMax;
		// A size of 0 gives an empty array, and AddLog then returns at once because 0 equals the
		// maximum.
		m_LogData = new sLogData[m_iEntryMax];
		
		for( int i = 0; i < m_iEntryMax; i++ )
		{

			// Row 0 is the template found under the grid by the name "0", and every later row is a
			// copy of it. The template must therefore hold Speaker, Words and VoiceIcon children
			// and a BoxCollider2D.
			if( i == 0 )
				m_LogData[i].m_ItemObj = m_Grid.gameObject.FindDeep("0", true);
			else
				m_LogData[i].m_ItemObj = Instantiate(m_LogData[0].m_ItemObj) as GameObject;
			// Every row starts at the grid origin with unit scale; AddLog later offsets rows 1 and
			// up from their predecessor.
			m_LogData[i].m_ItemObj.transform.parent = m_Grid.gameObject.transform;
			m_LogData[i].m_ItemObj.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f );
			m_LogData[i].m_ItemObj.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
			// Naming each row by its index lets LabelOnClick parse the tapped object's name back
			// into an m_LogData index.
			m_LogData[i].m_ItemObj.name = i.ToString();

			m_LogData[i].m_SpeakerLogLabel = m_LogData[i].m_ItemObj.FindDeep("Speaker", true).GetComponent< UILabel >();
			m_LogData[i].m_SpeakerLogLabel.text = string.Empty;
			m_LogData[i].m_WordsLogLabel = m_LogData[i].m_ItemObj.FindDeep("Words", true).GetComponent< UILabel >();
			m_LogData[i].m_WordsLogLabel.text = string.Empty;

			// Rows stay inactive until AddLog fills them, and the Visible setter sums heights only
			// over active rows.
			m_LogData[i].m_ItemObj.SetActive( false );

			// Setting the property deactivates this whole GameObject.
			Visible = false;
		}

	}

	//=================================================
	/**
	* @param		(a_Speaker)		話者名.
	* @param		(a_Words)		セリフ.
	* @param		(a_iVoiceFileID)ボイスファイルのCRIFSの番号.
	* @param		(a_iCueID)		ボイスファイル内の再生番号.
	* @retuen		無し
	* @brief		表示リストに追加.
	*/
	//=================================================
	public void AddLog( string a_Speaker, string a_Words, int a_iVoiceFileID, int a_iCueID )
	{
		// A full log ignores new entries rather than overwriting old ones.
		if( m_iEntryNum == m_iEntryMax )
			return;

		// プレイヤー名の変更.
		a_Words = Regex.Replace( a_Words, m_sChangePlayerName, m_sPlayerName, RegexOptions.IgnoreCase );

		// The words shown here have already had every case-insensitive match of the stored pattern
		// replaced by the player name.
		m_LogData[m_iEntryNum].m_ItemObj.SetActive( true );
		m_LogData[m_iEntryNum].m_SpeakerLogLabel.text = a_Speaker;
		m_LogData[m_iEntryNum].m_WordsLogLabel.text = a_Words;
		m_LogData[m_iEntryNum].m_iVoiceFileID = a_iVoiceFileID;
		m_LogData[m_iEntryNum].m_iCueID = a_iCueID;

		// Boxサイズの拡張.
		int iFontSize = m_LogData[m_iEntryNum].m_WordsLogLabel.fontSize;
		// Lines are counted only by explicit newlines; wrapping done by the label is not counted.
		string[] DivWordList = m_LogData[m_iEntryNum].m_WordsLogLabel.text.Split(new char[]{'\n'});
		// One extra line is added, so two text lines give iLen 3.
		int iLen = DivWordList.Length+1;

		Vector2 v2Boxsize = m_LogData[m_iEntryNum].m_ItemObj.GetComponent<BoxCollider2D>().size;
		// Collider height is lines times font size; with font size 24 and iLen 3 that is 72.
		v2Boxsize.y = iLen*iFontSize;
		m_LogData[m_iEntryNum].m_ItemObj.GetComponent<BoxCollider2D>().size = v2Boxsize;

		Vector2 v2Offset = m_LogData[m_iEntryNum].m_ItemObj.GetComponent<BoxCollider2D>().offset;
		// Shifting the centre down by half a font size per extra line keeps the collider's top
		// edge at half a font size above the row origin. For example, with font size 24 and iLen
		// 3, height 72 and offset -24 put the top at +12. The division is integer.
		v2Offset.y = -(iFontSize/2)*(iLen-1);
		m_LogData[m_iEntryNum].m_ItemObj.GetComponent<BoxCollider2D>().offset = v2Offset;

		// The icon is looked up on each call and hidden when the entry has no cue.
		UISprite VoiceIcon = m_LogData[m_iEntryNum].m_ItemObj.FindDeep("VoiceIcon", true).GetComponent<UISprite>();
		if( a_iCueID <= 0)
		{
			VoiceIcon.gameObject.SetActive(false);
		}
		else
		{
			// 一番長い文章.
			int iWordsNum = 0;
			// Length in characters of the longest line, used to place the icon past the end of the
			// text.
			foreach( string words in DivWordList )
			{
				if( iWordsNum < words.Length )
					iWordsNum = words.Length;
			}

			// The shift is added to the icon's current position inherited from the template. It
			// moves right by (longest+1) font sizes and down one font size per line after the
			// first; for example, 10 characters, font 24 and two lines give +264 on x and -24 on
			// y.
			Vector3 v3Pos = VoiceIcon.gameObject.transform.localPosition;
			v3Pos.x += (iWordsNum+1)*iFontSize;
			v3Pos.y -= (DivWordList.Length-1)*iFontSize;
			VoiceIcon.gameObject.transform.localPosition = v3Pos;
		}
		
		// 座標を計算して描画する.
		if( m_iEntryNum > 0 )
		{
			// Each row after the first sits below its predecessor by the predecessor's newline
			// count plus two, times a fixed 28 units that does not follow the font size. For
			// example, one newline drops this row 3*28 = 84 below the previous one.
			Vector3 v3BeforePos = m_LogData[m_iEntryNum-1].m_ItemObj.transform.localPosition;
			Vector3 v3Pos = m_LogData[m_iEntryNum].m_ItemObj.transform.localPosition;
			
			// 前の文章は何行か.
			iLen = CountChar(m_LogData[m_iEntryNum-1].m_WordsLogLabel.text, '\n' )+2;
			
			v3Pos.x = v3BeforePos.x;
			v3Pos.y = v3BeforePos.y - ( iLen * 28 );
			m_LogData[m_iEntryNum].m_ItemObj.transform.localPosition = v3Pos;
		}
		
		m_iEntryNum++;
	}

	//=================================================
	/**
	* @param		(s)		文字列.
	* @param		(c)		カウントする文字.
	* @retuen		該当文字の数.
	* @brief		文字列中の該当文字のカウント.
	*/
	//=================================================
	int CountChar(string s, char c) 
	{
		// Counts c by deleting every occurrence and comparing lengths: "a\nb\nc" is 5 long and 3
		// after removal, giving 2.
		return s.Length-s.Replace(c.ToString(), string.Empty).Length;
	}

	//=================================================
	/**
	* @param		(a_Obj)		ボタンを押したLabel.
	* @retuen		無し
	* @brief		Labelを押した時の処理.
	*/
	//=================================================
	public void LabelOnClick( GameObject a_Obj )
	{
		// The tapped object must be a row itself, because the name Create gave it is parsed as the
		// array index.
		int iIndex = int.Parse( a_Obj.name );
		int voiceSheetID = m_LogData[iIndex].m_iVoiceFileID;
		int voiceCueID = m_LogData[iIndex].m_iCueID;

		// A row without a cue ignores the tap and leaves any playing replay running.
		if( voiceCueID > 0 )
		{
			// Only one replay plays at a time: the previous handle is stopped before the new one
			// replaces it.
			if( m_iLabelTouchVoiceHandle > -1 )
			{
				CMonoSingleton<CSoundManager>.Instance.Stop( CSoundManager.eSoundType.eST_VOICE, m_iLabelTouchVoiceHandle );
			}
			
			m_iLabelTouchVoiceHandle = CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_VOICE, voiceSheetID, voiceCueID, false, 0, false, 0 );
		}
	}

	void Update()
	{
	}

	//=================================================
	/**
	* @parama		(a_sName)	プレイヤー名に変えたい名前.
	* @return		無し
	* @brief		プレイヤー名に変えたい名前セット
	*/
	//=================================================
	public void SetChangePlayerName( string a_sName )
	{
		m_sChangePlayerName = a_sName;
	}

	//=================================================
	/**
	* @parama		(a_sName)	プレイヤー名.
	* @return		無し
	* @brief		プレイヤー名セット（同じ名前がきた場合は変換)
	*/
	//=================================================
	public void SetPlayerName( string a_sName )
	{
		m_sPlayerName = a_sName;
	}

	//=================================================
	/**
	* @parama		戻るボタンを押した
	* @return		無し
	* @brief		戻るボタンを押したときの処理
	*/
	//=================================================
	public void BackButtonPress( GameObject a_Obj )
	{
		// The button object must carry a TweenScale; a press plays it forward and a release plays
		// it in reverse.
		TweenScale BackButtonAnim = a_Obj.GetComponent<TweenScale>();
		BackButtonAnim.PlayForward();
		m_BackButtonState = eBACK_BUTTON_STATE.eBACK_BUTTON_PRESS;
	}

	//=================================================
	/**
	* @parama		戻るボタンを離した
	* @return		無し
	* @brief		戻るボタンを離したときの処理
	*/
	//=================================================
	public void BackButtonRelease( GameObject a_Obj )
	{
		// A fixed sound effect plays on release before the tween reverses.
		CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_SE, 8, 6, false, 0, false, 0 );
		TweenScale BackButtonAnim = a_Obj.GetComponent<TweenScale>();
		BackButtonAnim.PlayReverse();
		m_BackButtonState = eBACK_BUTTON_STATE.eBACK_BUTTON_RELEASE;
	}

	//=================================================
	/**
	* @return		無し
	* @brief		戻るボタンのアニメーションが終わったときの処理
	*/
	//=================================================
	public void BackButtonAnimFinish()
	{
		// In the NONE or PRESS state this call does nothing, so the forward tween finishing cannot
		// close the log.
		if( m_BackButtonState == eBACK_BUTTON_STATE.eBACK_BUTTON_RELEASE )
		{
			m_BackButtonState = eBACK_BUTTON_STATE.eBACK_BUTTON_NONE;
			// The log hides and the replay voice stops before the callbacks run.
			Visible = false;
			if(m_iLabelTouchVoiceHandle > -1 )
			{
				CMonoSingleton<CSoundManager>.Instance.Stop( CSoundManager.eSoundType.eST_VOICE, m_iLabelTouchVoiceHandle );
			}
			// With no callbacks registered, the log still closes but only an error is logged.
			if (m_Event.Count > 0)
			{
				EventDelegate.Execute(m_Event);
			}
			else
			{
				Debug.LogError("Not Set BackLog BackButton EventDelegate!");
			}
		}
	}

	//=================================================
	/**
	* @return		bool (true :IsVisible, false :NoVisible)
	* @brief		ログ表示が表示中か.
	*/
	//=================================================
	public bool Visible
	{
		get{ return m_bVisible; }
		set
		{
			// The GameObject's active state follows the flag; the slider and the view are
			// refreshed only when showing.
			m_bVisible = value;
			gameObject.SetActive( m_bVisible );
			if( m_bVisible )
			{
				int iHeightSum = 0;

				// Showing requires Create to have run, since this walks m_LogData. It sums the
				// Words label heights of active rows; a total of 640 or more sets the slider to 1,
				// anything less sets it to 0.
				for (int i = 0; i < m_LogData.Length; i++)
				{
					if (m_LogData[i].m_ItemObj.activeSelf)
					{
						iHeightSum += m_LogData[i].m_WordsLogLabel.height;
					}
				}

				if (iHeightSum >= 640)
				{
					gameObject.FindDeep ("VerticalSlider", true).GetComponent< UISlider > ().value = 1.0f;
				}
				else
				{
					gameObject.FindDeep ("VerticalSlider", true).GetComponent< UISlider > ().value = 0.0f;
				}
				
				//=====================================================
				// 表示部の位置更新.
				//=====================================================
				m_View.UpdatePosition();
			}
		}
	}
}
