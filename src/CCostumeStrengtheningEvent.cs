/*
	衣装強化結果演出管理クラス
*/

using UnityEngine;


/// <summary>
/// Plays the costume strengthening result effect. LoadRequest attaches an actor, and Update polls
/// Load until it is ready, then caches its object and Animator. TexSetup fits the base costume's
/// texture, rarity, result text and color onto that actor, and PlayAnimation starts the in or out
/// clip. While the in clip runs, Update polls transform scales to fire one-shot sounds. The out
/// clip hides the actor when it finishes. TexSetup reads m_Obj, so it must follow loading.
/// </summary>
public class CCostumeStrengtheningEvent : MonoBehaviour
{
	public const int kSTAR_MAX = 10;
	private enum eLOAD_TARGET
	{
		eCORE_OBJ,
		eEVENT_OBJ,

		eMAX,
	}

	public string m_LayerName = "Front_3D";
	public string m_BaseAnimName = "efs_01cos_F_CMN";
	/// <summary>
	/// Holds the actor manager's handle for each load target; only the core object slot is filled,
	/// by LoadRequest.
	/// </summary>
	private int[] m_iLoadTarget = new int[ (int)eLOAD_TARGET.eMAX ];
	private bool m_bLoadRequest;
	private Animator m_Animator;
	private CActorBase m_Obj;
	private bool m_bInRequest;
	private bool m_bOutRequest;
	private Vector3[] m_SaveVertices;
	private int m_iSynthFlag;
	private bool[] m_bStarSound = new bool[kSTAR_MAX];
	private bool m_bEffectSound;
	private bool m_bEndSound;
	/// <summary>
	/// -1 means no star position has been recorded yet for the current effect; TexSetup resets it
	/// to this value.
	/// </summary>
	private float m_fStarPosY = -1;

	void Update()
	{
		if( m_bLoadRequest )
		{
			Load();
		}
		if( m_bInRequest )
		{
			UpdateSound();
		}
		if( m_bOutRequest )
		{
			// When the out clip reaches its end, the actor is hidden and the Animator is frozen
			// with speed 0 until PlayAnimation sets the speed back to 1.
			if( IsPlayingEndAnimation() )
			{
				m_Obj.SetActive( false );
				m_bOutRequest = false;
				m_Animator.speed = 0;
			}
		}
	}

	private void UpdateSound()
	{
		string objname = string.Empty;
		for( int i = 0 ; i < kSTAR_MAX ; i ++ )
		{
			objname = "star_" + string.Format( "{0:D3}" , i + 1 );
			// Each star sound plays once per effect, because the flag set here is cleared only in
			// TexSetup.
			if( m_Obj.GetTransform( objname ).localScale.x >= 0.1f )
			{
				if( !m_bStarSound[ i ] )
				{
					m_bStarSound[ i ] = true;
					CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_SE , 7 , 56 );
				}
			}
		}

		bool bMove = false;
		// Movement is judged against the last Y recorded for star_001. The stored Y is refreshed
		// only while it is unchanged, so any later difference counts as moving.
		if( m_fStarPosY != -1 )
		{
			if( m_fStarPosY != m_Obj.GetTransform( "star_001" ).localPosition.y )
			{
				bMove = true;
			}
		}
		if( !bMove )
		{
			m_fStarPosY = m_Obj.GetTransform( "star_001" ).localPosition.y;
		}

		if( bMove )
		{	// 移動アニメーションしているとき
			if( m_Obj.GetTransform( "cos_mainLocater" ).localScale.x < 1.0f )
			{	// 拡大縮小がまだおわってないとき
				if( !m_bEffectSound )
				{
					m_bEffectSound = true;
					CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_SE , 7 , 57 );
				}
			}
		}

		if( m_Obj.GetTransform( "text_01" ).localScale.x >= 0.5f )
		{	// テキストが表示された瞬間
			if( !m_bEndSound )
			{
				m_bEndSound = true;
				// The sound index is offset by the synthesis flag, so a flag of 2 plays sound 43.
				CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_SE , 7 , 41 + m_iSynthFlag );
			}
		}
	}

	/// <summary>
	/// アイコン貼り付け
	/// </summary>
	public void TexSetup( CCostumeIcon a_Icon , int a_synth_flg )
	{
		if( a_Icon == null ){return;}

		m_iSynthFlag = a_synth_flg;
		for( int i = 0 ; i < m_bStarSound.Length ; i ++ )
		{
			m_bStarSound[ i ] = false;
		}
		m_bEffectSound = false;
		m_bEndSound = false;
		m_fStarPosY = -1;

		Texture tex = a_Icon.GetTexture();
		// Rarity is made zero-based. The icon must hold a wear, since m_Wear is read without a
		// null check.
		int rarity = a_Icon.m_Wear.mst_wear_rarity_id - 1;
		int color = a_Icon.m_Wear.mst_wear_color_id;
		// 背景
		Texture bg_tex = m_Obj.GetMaterialTexture( "costume_back" );
		int bg_size = 256;
		// With 256-pixel cells, a 512-pixel-tall texture and rarity id 3, rarity is 2, bg_maxx is
		// 2, bg_x is 0 and bg_y is 1, so the cell starts at u 0, v 256.
		int bg_maxx = bg_tex.height / bg_size;
		int bg_x = rarity % 2;
		int bg_y = rarity / bg_maxx;
		int bg_u = bg_x * bg_size;
		int bg_v = bg_y * bg_size;
		float bg_width = bg_tex.width;
		float bg_height = bg_tex.height;
		float bg_startX = (float)bg_u / bg_width;
		float bg_startY = (float)bg_v / bg_height;
		float bg_endX = (float)(bg_u + bg_size) / bg_width;
		float bg_endY = (float)(bg_v + bg_size) / bg_height;
		m_Obj.SetTextureUV( "costume_back" , bg_startX , bg_startY , bg_endX , bg_endY );

		m_Obj.ChangeTexture( "van_conmain" , tex );
		m_Obj.SetTextureUV( "costume" , 0 , 0 , 1 , 1 );

		Texture text_tex = m_Obj.GetMaterialTexture( "text_001" );
		float text_height = text_tex.height;
		float text_startX = (float)0;
		// Result text rows are 128 pixels tall and are picked by the flag; with flag 1 and a
		// 512-pixel texture, the UV runs from 0.25 to 0.5 in Y.
		float text_startY = (float)( ( 128 * a_synth_flg ) / text_height );
		float text_endX = (float)1;
		float text_endY = (float)( ( 128 * a_synth_flg + 128 ) / text_height );
		m_Obj.SetTextureUV( "text_001" , text_startX , text_startY , text_endX , text_endY );

		for( int i = 0 ; i < kSTAR_MAX ; i ++ )
		{
			string objname = "star_" + string.Format( "{0:D2}" , i + 1 );
			Texture star_tex = m_Obj.GetMaterialTexture( objname );
			int star_size = 128;
			int star_maxx = star_tex.height / star_size;
			int star_x = rarity % 2;
			int star_y = rarity / star_maxx;
			int star_u = star_x * star_size;
			int star_v = star_y * star_size;
			float star_width = star_tex.width;
			float star_height = star_tex.height;
			float star_startX = (float)star_u / star_width;
			float star_startY = (float)star_v / star_height;
			float star_endX = (float)(star_u + star_size) / star_width;
			float star_endY = (float)(star_v + star_size) / star_height;
			m_Obj.SetTextureUV( objname , star_startX , star_startY , star_endX , star_endY );
		}
		{
			Material mat = m_Obj.GetMaterial( "color_V" );
			Color col = CMonoSingleton<CTableManager>.Instance.m_MstColor.GetColor( color );
			// The table color is halved in RGB before it becomes the tint, and alpha is kept, so
			// (1, 0.6, 0.2) becomes (0.5, 0.3, 0.1).
			col.r *= 0.5f;
			col.g *= 0.5f;
			col.b *= 0.5f;
			mat.SetColor( "_TintColor" , col );
		}
	}

	/// <summary>
	/// 演出開始
	/// </summary>
	public void PlayAnimation( bool a_bIn , int a_iNum=0 )
	{
		if( m_Animator == null ){return;}
		string animName = string.Empty;
		// An in request with a count of 0 or less falls through to the out clip. Otherwise the
		// clip name ends with the count minus one in two digits, so 3 materials play base +
		// "00_02".
		if( a_bIn && a_iNum > 0 )
		{
			m_bInRequest = true;
			animName = m_BaseAnimName + "00_" + string.Format( "{0:D2}" , a_iNum - 1 );
			m_Obj.SetActive( true );
			m_Animator.Play( animName );
			m_Animator.speed = 1;
		} else
		{
			m_bOutRequest = true;
			animName = m_BaseAnimName + "02_00";
			m_Animator.Play( animName );
		}
	}
	
	public bool IsPlayingEndAnimation()
	{
		bool is_playing = false;

		// True once normalized time on layer 0 reaches 1, that is, when the current clip has
		// played through.
		if( m_Animator.GetCurrentAnimatorStateInfo( 0 ).normalizedTime >= 1f )
		{
			is_playing = true;
		}

		return is_playing;
	}

	public bool GetSkipPossible()
	{
		AnimatorStateInfo info = m_Animator.GetCurrentAnimatorStateInfo( 0 );
		// クリック後、光が覆ってきている状態ならスキップ可能
		string target_stay = m_BaseAnimName + "01_01";
		bool is_playing = info.IsName( target_stay );

		return is_playing;
	}

	public bool GetWhiteOut()
	{
		AnimatorStateInfo info = m_Animator.GetCurrentAnimatorStateInfo( 0 );

		string target_stay = m_BaseAnimName + "01_00";
		bool is_playing = info.IsName( target_stay );

		return is_playing;
	}

	/// <summary>
	/// ロードリクエスト
	/// </summary>
	public void LoadRequest()
	{
		{
			CActorShape cShape = CMonoSingleton<CActorManager>.Instance.CreateActorComponent<CActorShape>();
			CActorShape.CSetupParameter cParam = new CActorShape.CSetupParameter();
			cParam.Create();

			cParam.m_sAttachNodeName = "EffectData";

			cParam.m_iModelIDList[0] = 48;
				cParam.m_iMotionID = 204;
			cParam.m_iCategory = 4;
			m_iLoadTarget[ (int)eLOAD_TARGET.eCORE_OBJ ] = CMonoSingleton<CActorManager>.Instance.Attach( cShape , cParam );
		}
		m_bLoadRequest = true;
	}

	private void Load()
	{
		// Runs every frame from Update while a load is pending, and returns early until the actor
		// manager reports the handle as loaded.
		if( !CMonoSingleton<CActorManager>.Instance.IsLoadEnd( m_iLoadTarget[ (int)eLOAD_TARGET.eCORE_OBJ ] ) ){return;}
		m_Obj = CMonoSingleton<CActorManager>.Instance.GetActor( m_iLoadTarget[ (int)eLOAD_TARGET.eCORE_OBJ ] );
		m_Animator = m_Obj.GetAnimator();
		m_Obj.SetLayer( LayerMask.NameToLayer( m_LayerName ) );

		// 衣装の頂点データを保存しておく
		Vector3[] vert = m_Obj.GetVertices( "costume" );
		m_SaveVertices = new Vector3[ vert.Length ];
		for( int i = 0 ; i < vert.Length ; i ++ )
		{
			m_SaveVertices[ i ] = new Vector3( vert[ i ].x , vert[ i ].y , vert[ i ].z ); 
		}

		m_bLoadRequest = false;
	}

	public bool isLoadEnd()
	{
		return CMonoSingleton<CActorManager>.Instance.IsLoadEnd( m_iLoadTarget[ (int)eLOAD_TARGET.eCORE_OBJ ] );
	}
}
