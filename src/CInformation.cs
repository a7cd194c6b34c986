/*
 * Drives the home screen's rotating banner carousel and its row of indicator lamps, one lamp per
 * banner. SetBannerData clones the template objects named "0" into siblings named "1" to "n-1".
 * MoveBanner and OnBannerClick then parse those names back into banner indices. Update advances
 * the carousel every m_fBannerTimeMax seconds, and drags or arrow releases reset that timer and
 * move the carousel by hand. Clicking the centered banner looks up its target scene and fires
 * m_Event with this component as the first parameter.
 */
using UnityEngine;
using System.Collections.Generic;

public class CInformation : CMonoSingleton<CInformation>
{
	bool					m_bClick = true;	// クリックできる状態か
	public CInfoWindow		m_InfoWindow;		// 通知ウィンドウ
	public UIGrid			BannerGrid;			// バナー
	public GameObject		m_RightArrow;		// 右の矢印
	public GameObject		m_LeftArrow;		// 左の矢印

	/// <summary>
	/// Stays 0 until SetBannerData runs; while it is 0, Update, MoveBanner and OnBannerClick do
	/// nothing.
	/// </summary>
	int		m_iBannerNum;	// 表示数
	float	m_fBannerTimer;	// 回転時間
	/// <summary>
	/// Holds only the delta of the most recent OnDrag event, not the total drag distance; OnDragEnd
	/// uses only its sign.
	/// </summary>
	float	m_fDragX;		// ドラッグ距離

	UIScrollView	m_ScrollView;		// スクロールビュー
	GameObject		m_LampGridObj;		// ランプのグリッド

	UICenterOnChild	m_CenterOnChild;		// センター判定コンポーネント
	private const float m_fBannerTimeMax = 3.0f;	// バナーの移動時間

	/// <summary>
	/// Stays -1 until a banner with an in-range target scene is clicked.
	/// </summary>
	public int	m_iSceneID{ get;			private set; }	// 押したバナーID
	public List<EventDelegate> m_Event = new List<EventDelegate>();	// バナーを押した時のイベント

	//=============================================================================
	// Unityコールバック
	//=============================================================================
	void Start()
	{
		m_fBannerTimer = m_fBannerTimeMax;
		m_iSceneID = -1;

		// Start needs children named "Scroll View", "LampGrid" and, under the scroll view, "Grid"
		// to exist.
		m_ScrollView = this.gameObject.FindDeep("Scroll View", false).GetComponent<UIScrollView>();		// スクロールビューを取得
		m_LampGridObj = this.gameObject.FindDeep("LampGrid", true);										// ランプのグリッドを取得
		m_CenterOnChild = m_ScrollView.gameObject.FindDeep("Grid", false).GetComponent<UICenterOnChild>();	// センター判定コンポーネントを取得
	}

	void OnDrag( Vector2 delta )
	{
		m_fDragX = delta.x;				// ドラッグした距離を取得

		// The timer is reset on every drag event, so auto-rotation cannot fire while the user is
		// dragging.
		m_fBannerTimer = m_fBannerTimeMax;	// バナーが進まないように時間を調整
	}

	void OnDragEnd()
	{
		bool is_front = false;
		// A negative last delta (dragging left) moves to the next banner; zero or a positive delta
		// moves back one.
		if(m_fDragX < 0.0f){ is_front = true; }
		MoveBanner( is_front );
	}
	
	public void OnBannerClick()
	{
		if(!m_bClick){ return; }

		if( m_iBannerNum == 0 ){ return; }


		// センターにあるオブジェクトのID取得
		GameObject obj = m_CenterOnChild.centeredObject;
		// Banner object names must be plain integers, as SetBannerData creates them, or int.Parse
		// throws.
		int banner_id = int.Parse( obj.name );

		// 移動先のシーンを取得
		int move_scene = CMonoSingleton<CParamManager>.Instance.m_NoticeParam.GetInformationParam( banner_id ).move_scene;
		
		// 移動先が同じシーンか無効なら処理しない
		if( move_scene == (int)CSceneBase.eSceneName.SCENE_HOME || move_scene == (int)CSceneBase.eSceneName.SCENE_NULL )
		{
			Debug.LogWarning( "[OnClick] Move Scene Same Warning" );
			return;
		}

		// Scene numbers outside 0 to SCENE_MAX-1 are ignored without a message, unlike the home
		// and null cases above.
		if( move_scene >= 0 && move_scene < (int)CSceneBase.eSceneName.SCENE_MAX )
		{
			m_iSceneID = move_scene;	// IDを保存

			//=============================================================================
			// イベントを自分自身と次のシーン番号を設定して呼び出し
			//=============================================================================
			if( m_Event.Count > 0 )
			{
				//=============================================================================
				// SE再生
				//=============================================================================
				CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_SE, (int)CSoundParam.eNo.BtCommon2, 2 );

				// The first delegate must have at least one parameter. It receives this component,
				// and then every delegate in m_Event is executed.
				EventDelegate.Parameter param = m_Event[0].parameters[0];
				param.obj = this;	// 自分のあるオブジェクト＝CommonMenu
				EventDelegate.Execute( m_Event );
			}else
			{
				Debug.LogError( "Not Set CommonMenu EventDelegate!" );
			}
		}
	}

	void Update()
	{
		if( m_iBannerNum == 0 ){ return; }

		// With the 3.0 second maximum at 60 frames per second, about 180 frames pass before the
		// banner moves forward and the timer restarts.
		m_fBannerTimer -= Time.deltaTime;	// 時間を更新
		if( m_fBannerTimer <= 0.0f )		// m_fBannerTimeMax 分時間たったらバナーを動かす
		{
			MoveBanner( true );						// 後ろに動かす
			m_fBannerTimer = m_fBannerTimeMax;
		}
	}

	void MoveBanner( bool a_bNext )
	{
		if( m_iBannerNum <= 0 ){ return; }

		//=============================================================================
		// ランプの点灯を暗くする
		//=============================================================================
		GameObject center_obj = m_CenterOnChild.centeredObject;
		// The current index comes from whichever banner the center component reports, so the lamp
		// being dimmed always matches what is on screen.
		int current_id = int.Parse( center_obj.name );
		GameObject current_lamp = m_LampGridObj.FindDeep( current_id.ToString(), false );
		UISprite lump_sprite = current_lamp.GetComponent<UISprite>();
		lump_sprite.spriteName = "tex_01home_lamp_02";


		//=============================================================================
		// スクロールビューを移動
		//=============================================================================
		int banner_no = 0;
		// Wraps around at both ends. With 4 banners, moving next from 3 gives 4, which becomes 0;
		// moving back from 0 gives -1, which becomes 3.
		if( a_bNext )	// 次の番号を計算
		{
			banner_no = (current_id+1);
			if( m_iBannerNum <= banner_no ){ banner_no = 0; }	// MAXの場合は0に戻す
		}else{
			banner_no = (current_id-1);
			if( 0 > banner_no ){ banner_no = (m_iBannerNum-1); }	// 0以下の場合はMAXに戻す
		}

		//=============================================================================
		// ランプの点灯を明るくする
		//=============================================================================
		GameObject next_lamp = m_LampGridObj.FindDeep( banner_no.ToString(), false );
		lump_sprite = next_lamp.GetComponent<UISprite>();
		lump_sprite.spriteName = "tex_01home_lamp_01";


		//=============================================================================
		// グリッドの中央を調整
		//=============================================================================
		GameObject parent = m_ScrollView.gameObject;
		GameObject next_banner = parent.FindDeep( banner_no.ToString(), true );
		// Centering on the chosen banner changes centeredObject, which the next MoveBanner or
		// click reads.
		m_CenterOnChild.CenterOn( next_banner.transform );
	}

	//=============================================================================
	// 作成したDataの数を元にドット絵の生成を行う
	//=============================================================================
	public void SetBannerData( int a_iMax )
	{
		// Stored first so that Update and MoveBanner see the new count even when the early return
		// below hides everything.
		m_iBannerNum = a_iMax;

		//=============================================================================
		// ランプを作成
		//=============================================================================
		GameObject lamp = m_LampGridObj.FindDeep( "0", true );
		UIGrid lump_grid = m_LampGridObj.GetComponent<UIGrid>();
		UISprite lamp_sprite = lamp.GetComponent<UISprite>();
		

		//=============================================================================
		// バナーを作成
		//=============================================================================
		GameObject banner = BannerGrid.gameObject.FindDeep( "0", true );


		// With zero or a negative count, the templates and arrows are hidden. The count stays at
		// or below 0, so auto-rotation and clicks stay off.
		if( m_iBannerNum <= 0 )
        {
			lamp.SetActive( false );
			banner.SetActive( false );
			m_RightArrow.SetActive( false );
			m_LeftArrow.SetActive( false );
			return;
		}

		//=============================================================================
		// バナーが1個しかないときは矢印を消す
		//=============================================================================
		if( m_iBannerNum <= 1 )
		{
			// A single banner keeps its lamp and image but loses both arrows; drags and the timer
			// still call MoveBanner, which wraps 0 back to 0.
			m_RightArrow.SetActive( false );
			m_LeftArrow.SetActive( false );
		}


		//=============================================================================
		// ランプのオブジェクトを複製
		//=============================================================================
		for( int i = 0; i < ( m_iBannerNum-1 ); ++i )
		{
			// For a_iMax of 3, this makes lamps "1" and "2" beside the template "0".
			GameObject new_lump = (GameObject)Instantiate( lamp );
			new_lump.transform.parent = lump_grid.gameObject.transform;
			new_lump.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
			new_lump.name = ( i+1 ).ToString();
		}
		lump_grid.Reposition();
		// The clones were copied before this line, so they keep the template's earlier sprite and
		// only lamp "0" is switched to the lit one.
		lamp_sprite.spriteName = "tex_01home_lamp_01";


		//=============================================================================
		// バナーのオブジェクトを複製
		//=============================================================================
		string sprite_handle = CMonoSingleton<CParamManager>.Instance.m_NoticeParam.GetInformationParam( 0 ).sprite_name;
		// Banner i takes its sprite from information parameter i, so the parameter table needs an
		// entry for every index below the count.
		banner.GetComponent<UISprite>().spriteName = sprite_handle;

		UIWrapContent wrap = BannerGrid.GetComponent<UIWrapContent>();
		for( int i = 0; i < (m_iBannerNum-1); ++i )
		{
			GameObject new_obj = (GameObject)Instantiate( banner );
			new_obj.transform.parent = BannerGrid.gameObject.transform;
			new_obj.transform.localScale = Vector3.one;
			int obj_count = i + 1;
			new_obj.name = obj_count.ToString();

			sprite_handle = CMonoSingleton<CParamManager>.Instance.m_NoticeParam.GetInformationParam( obj_count ).sprite_name;
			new_obj.GetComponent<UISprite>().spriteName = sprite_handle;
		}

		// The grid is repositioned only after all clones are parented, and then the wrap content
		// re-sorts and wraps its children so the new banners take part in scrolling.
		BannerGrid.Reposition();
		wrap.SortBasedOnScrollMovement();
		wrap.WrapContent();
	}

	public void ArrowPress( GameObject a_Obj )
	{
		// Pressing plays the scale tween forward and releasing plays it back, so the arrow grows
		// while it is held.
		a_Obj.GetComponent<TweenScale>().Play(true);
	}

	public void ArrowRelease( GameObject a_Obj )
	{
		a_Obj.GetComponent<TweenScale>().Play(false);
		CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_SE, (int)CSoundParam.eNo.BtCommon1, 1 );

		// 自動で先頭のバナーに行くまでの時間をリセット
		m_fBannerTimer = m_fBannerTimeMax;

		// 左右の矢印
		switch( a_Obj.name )
		{
		// An object with any other name still gets the tween, the sound and the timer reset, but
		// the banner does not move.
		case "Info_Arrow_Left":	// ←ならひとつ前
			MoveBanner( false );
			break;
			
		case "Info_Arrow_Right":	// →ならひとつ後ろ
			MoveBanner( true );
			break;
		}
	}

	public void InfoTitleClick()
	{
		m_InfoWindow.PlayViewAnimation( true );
	}

	public void SetClickActive( bool a_Active )
	{
		// Only OnBannerClick checks this flag; arrows, drags and auto-rotation keep working while
		// clicks are off.
		m_bClick = a_Active;

		return;
	}

}//public class CInformation : CMonoSingleton<CInformation>
