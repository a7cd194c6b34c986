/*
 * Keeps a screen-fade curtain whose opacity m_fAlpha moves toward a target each frame: FadeIn aims
 * at 1 (fully covered) and FadeOut aims at 0 (clear). Both go through StartFade, which turns the
 * duration into a rate. Update advances the alpha until IsFade sees it reach the target.
 */
using UnityEngine;

/// <summary>
/// 画面フェード管理クラス
/// <para>幕の色と濃さ(m_fAlpha、1 で塗りつぶし)を時間で進めます。FadeIn で幕を掛け、FadeOut で外します</para>
/// </summary>
public class CFadeManager : CMonoSingleton<CFadeManager>
{
	/// <summary>
	/// 画面の向き
	/// </summary>
	public enum eSCREEN_MODE
	{
		eHORIZONTAL,
		eVERTICAL,
	}

	private Color			m_Color = Color.black;		// フェード色
	private float			m_fAlpha = 0.0f;			// 幕の濃さ(0:透明 1:塗りつぶし)
	private float			m_fTarget = 0.0f;			// 目標の濃さ
	private float			m_fSpeed = 0.0f;			// 1秒あたりの変化量
	private int				m_iFadeType = 0;			// フェードの種類
	private bool			m_bReadIconDraw = false;	// 読み込み中アイコンの表示
	private eSCREEN_MODE	m_eScreenMode = eSCREEN_MODE.eHORIZONTAL;
	private Texture			m_Texture = null;			// 幕に描く絵(無ければ色)

	public override void OnInitialize()
	{
		// DontDestroyOnLoad works only on root objects, so a manager placed under a parent stays
		// with its scene.
		if ( transform.parent == null ) {
			DontDestroyOnLoad( gameObject );
		}
	}

	/// <summary>
	/// フェードアウト(幕を消して画面を見せる)
	/// </summary>
	public void FadeOut( float a_fTime = 0.2f, int a_iFadeType = 0 )
	{
		StartFade( 0.0f, a_fTime, a_iFadeType );
	}

	/// <summary>
	/// フェードイン(幕を掛けて画面を塗りつぶす)
	/// </summary>
	public void FadeIn( float a_fTime = 0.2f, int a_iFadeType = 0 )
	{
		StartFade( 1.0f, a_fTime, a_iFadeType );
	}

	/// <summary>
	/// フェード中か
	/// </summary>
	public bool IsFade()
	{
		return m_fAlpha != m_fTarget;
	}

	/// <summary>
	/// フェード色の設定(0～255)
	/// </summary>
	public void SetColor( int a_iR, int a_iG, int a_iB )
	{
		m_Color = new Color( a_iR / 255.0f, a_iG / 255.0f, a_iB / 255.0f, 1.0f );
	}

	/// <summary>
	/// 幕に描く絵の設定
	/// </summary>
	public void SetTexture( Texture a_Texture )
	{
		m_Texture = a_Texture;
	}

	/// <summary>
	/// 幕に描く絵を外す
	/// </summary>
	public void InitTexture()
	{
		m_Texture = null;
	}

	/// <summary>
	/// 読み込み中アイコンの表示設定
	/// </summary>
	public void SetReadIconDraw( bool a_bFlag )
	{
		m_bReadIconDraw = a_bFlag;
	}

	/// <summary>
	/// 画面の向きの設定
	/// </summary>
	public void SetScreenMode( eSCREEN_MODE a_eMode )
	{
		m_eScreenMode = a_eMode;
	}

	private void StartFade( float a_fTarget, float a_fTime, int a_iFadeType )
	{
		m_fTarget = a_fTarget;
		m_iFadeType = a_iFadeType;
		// A zero or negative time jumps straight to the target, so IsFade is false at once and
		// there is no division by zero.
		if ( a_fTime <= 0.0f ) {
			m_fAlpha = a_fTarget;
			m_fSpeed = 0.0f;
			return;
		}
		// The rate covers the whole 0-to-1 range in a_fTime. For example, 0.2 s gives 5 per
		// second, so a fade that starts from a partial alpha ends sooner.
		m_fSpeed = 1.0f / a_fTime;
	}

	void Update()
	{
		if ( !IsFade() ) {
			return;
		}
		// MoveTowards stops exactly on the target, which lets IsFade's exact float comparison end
		// the fade.
		m_fAlpha = Mathf.MoveTowards( m_fAlpha, m_fTarget, m_fSpeed * Time.deltaTime );
	}
}
