using UnityEngine;

//=================================================
//@Brief:文字送りテキスト.
//  Holds the text of each line label and shows it one character at a time, line after line,
//  at the time per character given with the text.
//=================================================
public class CText
{
	/// <summary>Line alignment; END turns the centering calculation off.</summary>
	public enum eCENTERING_TYPE
	{
		LEFT = 0,
		CENTER,
		RIGHT,
		END,
	}

	private class CLine
	{
		public UILabel	m_Label;
		public string	m_sName = string.Empty;
		public string	m_sText = string.Empty;
		public float	m_fCharaTime;			// 1文字の時間 (0以下: 即時表示)
		public int		m_iCharaMax;
		public eCENTERING_TYPE	m_eCentering = eCENTERING_TYPE.LEFT;
	}

	//=================================================
	//@ メンバ変数.
	//=================================================
	private CLine[]	m_Line = new CLine[0];
	private int		m_iFontSize;
	private int		m_iUseNum;				// 使用している行数-1
	private int		m_iAnimLine;			// 文字送り中の行
	private float	m_fAnimChara;			// 文字送り中の行で表示した文字数
	private bool	m_bForcedAnimEnd;
	private string	m_sPlayerName = string.Empty;
	private string	m_sChangePlayerName = string.Empty;
	private eCENTERING_TYPE	m_eCenteringFlag = eCENTERING_TYPE.END;

	public eCENTERING_TYPE CenteringFlag
	{
		get{ return m_eCenteringFlag; }
		set{ m_eCenteringFlag = value; }
	}

	//=================================================
	/**
	* @brief		作成.
	*/
	//=================================================
	public void Create( int a_iLineMax, int a_iCharaMax, int a_iFontSize )
	{
		m_Line = new CLine[ a_iLineMax ];
		for( int i = 0; i < a_iLineMax; ++i ){
			m_Line[ i ] = new CLine();
			m_Line[ i ].m_iCharaMax = a_iCharaMax;
		}
		m_iFontSize = a_iFontSize;
		Reset();
	}

	public void SetPlayerName( string a_sName )
	{
		m_sPlayerName = a_sName ?? string.Empty;
	}

	/// <summary>The mark in script text that stands for the player's name.</summary>
	public void SetChangePlayerName( string a_sName )
	{
		m_sChangePlayerName = a_sName ?? string.Empty;
	}

	public void SetGuiTextObj( UILabel a_Label, int a_iIndex )
	{
		m_Line[ a_iIndex ].m_Label = a_Label;
		m_Line[ a_iIndex ].m_sName = a_Label != null ? a_Label.name : string.Empty;
	}

	//=================================================
	/**
	* @brief		リセット: every line is emptied and the animation starts again at line 0.
	*/
	//=================================================
	public void Reset()
	{
		for( int i = 0; i < m_Line.Length; ++i ){
			m_Line[ i ].m_sText = string.Empty;
			m_Line[ i ].m_fCharaTime = 0.0f;
			if( m_Line[ i ].m_Label != null ){
				m_Line[ i ].m_Label.text = string.Empty;
			}
		}
		m_iUseNum = 0;
		m_iAnimLine = 0;
		m_fAnimChara = 0.0f;
		m_bForcedAnimEnd = false;
	}

	//=================================================
	/**
	* @brief		更新: advances the shown characters by the time passed.
	*/
	//=================================================
	public void Update( float a_fDeltaTime )
	{
		if( m_bForcedAnimEnd ){
			m_iAnimLine = m_Line.Length;
		}
		while( m_iAnimLine < m_Line.Length && m_iAnimLine <= m_iUseNum ){
			CLine line = m_Line[ m_iAnimLine ];
			if( line.m_fCharaTime <= 0.0f ){
				m_fAnimChara = line.m_sText.Length;
			}else{
				m_fAnimChara += a_fDeltaTime / line.m_fCharaTime;
				a_fDeltaTime = 0.0f;
			}
			if( m_fAnimChara < line.m_sText.Length ){
				SetLabel( line, line.m_sText.Substring( 0, (int)m_fAnimChara ) );
				return;
			}
			// The time left over after the line's last character goes on to the next line.
			if( line.m_fCharaTime > 0.0f ){
				a_fDeltaTime = ( m_fAnimChara - line.m_sText.Length ) * line.m_fCharaTime;
			}
			SetLabel( line, line.m_sText );
			m_iAnimLine++;
			m_fAnimChara = 0.0f;
		}
		for( int i = 0; i < m_Line.Length; ++i ){
			SetLabel( m_Line[ i ], m_Line[ i ].m_sText );
		}
	}

	private void SetLabel( CLine a_Line, string a_sText )
	{
		if( a_Line.m_Label != null ){
			a_Line.m_Label.text = a_sText;
		}
	}

	public bool GetAnimEnd()
	{
		if( m_bForcedAnimEnd ){
			return true;
		}
		for( int i = m_iAnimLine; i < m_Line.Length && i <= m_iUseNum; ++i ){
			if( m_Line[ i ].m_sText.Length > 0 ){
				return false;
			}
		}
		return true;
	}

	public void SetForcedAnimEndFlag( bool a_bFlag )
	{
		m_bForcedAnimEnd = a_bFlag;
		if( a_bFlag ){
			for( int i = 0; i < m_Line.Length; ++i ){
				SetLabel( m_Line[ i ], m_Line[ i ].m_sText );
			}
		}
	}

	//=================================================
	/**
	* @brief		名前で指定したテキストの設定. A time below 0 shows it at once; a name that is
	*				no line's label is looked up in the scene (the speaker's label).
	*/
	//=================================================
	public void SetTextDataFromName( string a_sName, string a_sText, float a_fTime )
	{
		SetText( a_sName, ReplacePlayerName( a_sText ), a_fTime, false );
	}

	public void AddTextDataFromName( string a_sName, string a_sText, float a_fTime )
	{
		SetText( a_sName, ReplacePlayerName( a_sText ), a_fTime, true );
	}

	private void SetText( string a_sName, string a_sText, float a_fTime, bool a_bAdd )
	{
		int iLine = FindLine( a_sName );
		if( iLine == -1 ){
			GameObject obj = string.IsNullOrEmpty( a_sName ) ? null : GameObject.Find( a_sName );
			UILabel label = obj != null ? obj.GetComponent<UILabel>() : null;
			if( label != null ){
				label.text = a_bAdd ? label.text + a_sText : a_sText;
			}
			return;
		}
		CLine line = m_Line[ iLine ];
		line.m_sText = a_bAdd ? line.m_sText + a_sText : a_sText;
		line.m_fCharaTime = a_fTime;
		if( a_fTime < 0.0f ){
			SetLabel( line, line.m_sText );
		}
		if( iLine < m_iAnimLine ){
			// A line already shown is animated again from its start.
			m_iAnimLine = iLine;
			m_fAnimChara = 0.0f;
		}
		m_bForcedAnimEnd = false;
	}

	private int FindLine( string a_sName )
	{
		for( int i = 0; i < m_Line.Length; ++i ){
			if( m_Line[ i ].m_Label != null && m_Line[ i ].m_sName == a_sName ){
				return i;
			}
		}
		return -1;
	}

	private string ReplacePlayerName( string a_sText )
	{
		if( a_sText == null ){
			return string.Empty;
		}
		if( m_sChangePlayerName.Length == 0 ){
			return a_sText;
		}
		return a_sText.Replace( m_sChangePlayerName, m_sPlayerName );
	}

	/// <summary>Lines 0 to a_iNum are in use.</summary>
	public void SetAnimTextUseNum( int a_iNum )
	{
		m_iUseNum = Mathf.Min( a_iNum, m_Line.Length - 1 );
	}

	public void SetLineCharaMax( int a_iLine, int a_iCharaMax )
	{
		m_Line[ a_iLine ].m_iCharaMax = a_iCharaMax;
	}

	/// <summary>Gives the line the current centering type.</summary>
	public void SetTextCenteringCalc( int a_iLine )
	{
		m_Line[ a_iLine ].m_eCentering = m_eCenteringFlag;
	}

	/// <summary>Scales the label's font size from the size given at Create.</summary>
	public void SetAnimTextSizeFromName( string a_sName, float a_fSize )
	{
		int iLine = FindLine( a_sName );
		if( iLine != -1 ){
			m_Line[ iLine ].m_Label.fontSize = (int)( m_iFontSize * a_fSize );
		}
	}
}
