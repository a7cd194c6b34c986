/*
 * Drives a segmented point gauge. Setup reads per-level point ranges from the master table for one
 * music, difficulty and style, takes the largest upper bound as the gauge maximum, and places the
 * four split-bar markers along the sprite's inner width. AddGauge and SetGauge both go through
 * UpdateGauge, which clamps the points, recomputes the level, swaps the sprite and effect color,
 * sets animator flags and writes the progress bar value. LateUpdate then sizes the white overlay
 * bar from that progress value. m_Level and m_GaugePoint are shared state, so LevelCheck must run
 * before a value is shown, giving the level-up test a previous level to compare against.
 */
using UnityEngine; 
using System.Collections.Generic;

/*===========================================================================================*/
/*! 
 *  Vゲージ
 *  
 *  
*/
/*===========================================================================================*/
public class CMusicGauge : CMusicPartsBase
{
	/// <summary>
	/// セットアップパラメータ
	/// </summary>
	public struct stGaugeSetupParameter
	{
		/// <summary>
		/// 開始ゲージポイント
		/// </summary>
		public int m_GaugePoint;
		/// <summary>
		/// 制御するUI
		/// </summary>
		public GameObject m_RootObj;
		/// <summary>
		/// 音楽ID
		/// </summary>
		public int m_MusicId;
		/// <summary>
		/// 難易度ID
		/// </summary>
		public int m_DiffId;
		/// <summary>
		/// 嗜好ID
		/// </summary>
		public int m_StyleId;
	};



	/// <summary>
	/// レベル
	/// </summary>
	private int m_Level;
	/// <summary>
	/// Vゲージポイント
	/// </summary>
	private float m_GaugePoint;
	/// <summary>
	/// ゲージ本体UI
	/// </summary>
	private UISprite m_Gauge;
	/// <summary>
	/// オーバーレイ表示ゲージ
	/// </summary>
	private UISprite m_GaugeWhite;
	/// <summary>
	/// ゲージエフェクト
	/// </summary>
	private UISprite m_GaugeEffect;
	/// <summary>
	/// サムネイルレベル
	/// </summary>
	private UILabel m_ThumbLevel;
	/// <summary>
	/// アニメーター
	/// </summary>
	private Animator m_Anim;
	/// <summary>
	/// プログレスバー
	/// </summary>
	private UIProgressBar m_ProgressBar;


	/// <summary>
	/// Vゲージ上限値
	/// </summary>
	private int m_GaugeMax;
	/// <summary>
	/// Vゲージのピンチ
	/// </summary>
	private double m_PinchPoint;



	/// <summary>
	/// マスタゲージポイントデータ
	/// </summary>
	private List<CMstFanGaugeLevel.CMstFanGaugeLevelData> m_GaugeLevelPoint;

		



	/// <summary>
	/// ゲージレベル
	/// </summary>
	enum eGAGE_LEVEL
	{
		/// <summary>
		/// Values 0 to 6 are used directly as indexes into m_GageTexNameListByLevel and m_LvColor,
		/// so both arrays must keep seven entries in this order.
		/// </summary>
		eLV0,
		eLV1,
		eLV2,
		eLV3,
		eLV4,

		/// <summary>
		/// LevelCheck assigns eLvMax only when the points equal the maximum; SetAnimation uses
		/// ePinch only as a display index.
		/// </summary>
		eLvMax,
		ePinch,
	};



	/// <summary>
	/// 分割ゲージ名
	/// </summary>
	string[] m_SplitBarNameList = new string[] 
	{
		"Level1",
		"Level2",
		"Level3",
		"Level4",
	};



	/// <summary>
	/// ゲージのテクスチャ
	/// </summary>
	string[] m_GageTexNameListByLevel = new string[]
	{
		"tex_10gmain_gage_03",
		"tex_10gmain_gage_04",
		"tex_10gmain_gage_05",
		"tex_10gmain_gage_06",
		"tex_10gmain_gage_07",
		"tex_10gmain_gage_02",
		"tex_10gmain_gage_10"
	};
	/// <summary>
	/// レベルに対する色
	/// </summary>
	Color[] m_LvColor = new Color[]
	{
		new Color(91  / 255.0f,	 234 / 255.0f,	 229 / 255.0f,	 0 / 255.0f),
		new Color(68  / 255.0f,	 227 / 255.0f,	 79  / 255.0f,	 0 / 255.0f),
		new Color(249 / 255.0f,	 245 / 255.0f,	 119 / 255.0f,	 0 / 255.0f),
		new Color(255 / 255.0f,	 193 / 255.0f,	 95  / 255.0f,	 0 / 255.0f),
		new Color(255 / 255.0f,	 145 / 255.0f,	 200 / 255.0f,	 0 / 255.0f),
		new Color(255 / 255.0f,	 255 / 255.0f,	 255 / 255.0f,	 0 / 255.0f),
		new Color(255 / 255.0f,	 0   / 255.0f,	 0   / 255.0f,	 0 / 255.0f),
	};




	public CMusicGauge()
	{
		
	}


	/// <summary>
	/// Must run before any other call, since every other method uses the components and master rows
	/// found here.
	/// </summary>
	public void Setup( stGaugeSetupParameter a_param )
	{
		ng					= a_param.m_RootObj;
		m_ProgressBar		= ng.GetComponent<UIProgressBar>();
		m_Anim				= ng.GetComponent<Animator>();

		// Vゲージ本体
        GameObject gs		= GameObjectExtensions.FindDeep( ng , "Gauge_Main" , true );
		m_Gauge				= gs.GetComponent<UISprite>();

		// Vゲージ白バー
        GameObject gw		= GameObjectExtensions.FindDeep( ng , "Gauge_MainWhite" , true );
		m_GaugeWhite		= gw.GetComponent<UISprite>();

		// サムネ
        GameObject tn		= GameObjectExtensions.FindDeep( ng , "Thumb" , true );
		m_ThumbLevel		= ng.GetComponentInChildren<UILabel>();

		// ゲージエフェクト
        GameObject ef		= GameObjectExtensions.FindDeep( ng , "Gauge_Effect" , true );
		m_GaugeEffect		= ef.GetComponent<UISprite>();



		// マスタからゲージレベルデータを取得する
		CTableManager man = CMonoSingleton<CTableManager>.Instance;
		m_GaugeLevelPoint		= man.m_MstFanGaugeLevel.GetGaugeData( a_param.m_MusicId , a_param.m_DiffId , a_param.m_StyleId );

		// The master list must have at least one row, because the maximum starts from the first
		// row's upper bound.
		m_GaugeMax				= m_GaugeLevelPoint[0].up_fan_gauge_num;


		// 最大値を取得
		for( int ii = 1 ; ii < m_GaugeLevelPoint.Count ; ++ii )
		{
			// The result is the largest up_fan_gauge_num over all rows; for example, upper bounds
			// of 50, 120 and 200 give a maximum of 200.
			if( m_GaugeMax <= m_GaugeLevelPoint[ii].up_fan_gauge_num )
			{
				m_GaugeMax = m_GaugeLevelPoint[ii].up_fan_gauge_num;
			}
		}


		// ピンチ
		m_PinchPoint		= CMonoSingleton<CTableManager>.Instance.m_MstCalculationParameter.GetCalculationParameter( "FAN_GAUGE_PINCH_PERCENT" );


		// ゲージのサイズを取得
		float g_width		= (float)m_Gauge.width;
		// 枠を除いたサイズ
		g_width				-= (m_Gauge.border.x + m_Gauge.border.z);

		// Pixels per gauge point inside the border. Example: a width of 420 with borders of 10 and
		// 10 leaves 400, and with a maximum of 200 each point is 2 pixels.
		float g_pix			= g_width / m_GaugeMax;

		


        GameObject lv;
		for( int ii = 0 ; ii < m_SplitBarNameList.Length ; ++ii )
		{
			// 各レベル閾値の配置
			lv = GameObjectExtensions.FindDeep( ng , m_SplitBarNameList[ii] , true );

			if( lv == null )
			{
                Debug.LogWarning( m_SplitBarNameList[ii] + " Is Not Found!" );
			}

			Vector3 pos		= lv.transform.localPosition;
			// Marker ii sits at the upper bound of the row whose level equals ii, so "Level1"
			// marks the end of level 0. Continuing the example, an upper bound of 50 gives x = 2 *
			// 50 + 10 = 110; a level with no row gives 0 and puts the marker on the left border.
			pos.x			= (g_pix * GetValue( ii ) ) + m_Gauge.border.x;	// ゲージの枠サイズ分ずらす
			lv.transform.localPosition = pos;
		}

		
		// 初期化
		m_GaugePoint = a_param.m_GaugePoint;
		// Primes m_Level for the starting points, so the following SetGauge sees no rise in level
		// and does not fire the LevelUp trigger for the initial value.
		LevelCheck();
		SetGauge( a_param.m_GaugePoint );
	}


	/// <summary>
	/// Uses &gt;= because the points are a float that AddGauge can push past the integer maximum
	/// before UpdateGauge clamps them.
	/// </summary>
	public bool IsGaugeMax()
	{
		if( ( m_GaugePoint >= m_GaugeMax ) )
		{
			return true;
		}

		return false;
	}

	

	/// <summary>
	/// 更新処理
	/// </summary>
	public override void Update()
	{
	}


	/// <summary>
	/// The owner has to call this, because the class is not a MonoBehaviour. It reads the progress
	/// bar's value, so the white overlay follows whatever value the bar currently holds.
	/// </summary>
	public void LateUpdate()
	{

		//-----------------------------------------------
		//	遅らせて変化
		//-----------------------------------------------

		float l_Length	= m_ProgressBar.value;

		// ゲージの表示幅を決める
		int l_gWidth	= m_Gauge.width - (int)(m_Gauge.border.x + m_Gauge.border.z);
		// Example: a width of 420 with borders of 10 and 10 gives 400 inner pixels. A bar value of
		// 0.5 gives 200, and adding the border total back makes the white width 220.
		int l_ToWidth	= (int)(l_gWidth * l_Length);

		// 表示幅に反映
		m_GaugeWhite.width = l_ToWidth + (int)(m_Gauge.border.x + m_Gauge.border.z);

	}



	/// <summary>
	/// リリース
	/// </summary>
	public override void Release()
	{
	}



	/// <summary>
	/// ゲージを増加
	/// </summary>
	/// <param name="a_Value"></param>
	public void AddGauge( float a_Value )
	{
		// No clamping happens here; UpdateGauge clamps to 0..m_GaugeMax, so a negative value
		// drains the gauge.
		m_GaugePoint += a_Value;
		UpdateGauge();
	}



	/// <summary>
	/// ゲージセット
	/// </summary>
	/// <param name="a_Value"></param>
	public void SetGauge( float a_Value )
	{
		m_GaugePoint = a_Value;
		UpdateGauge();
	}



	/// <summary>
	/// ゲージ更新
	/// </summary>
	/// <param name="a_isLevelupAnim">レベルアップ演出を出すか</param>
	void UpdateGauge( bool a_isLevelupAnim = true )
	{
		// 上限チェック
		if( IsGaugeMax() )
		{
			// Clamping to the top first lets LevelCheck's exact-equality test for eLvMax succeed;
			// for example, 205 points against a maximum of 200 become 200.
			m_GaugePoint = m_GaugeMax;
		}

		if( m_GaugePoint < 0.0f )
		{
			m_GaugePoint = 0;
		}
		
		// レベルチェック && レベル更新
		bool l_bIsLevelUp = LevelCheck();

		// インデックスでUI変更
		GaugeUIChange( m_Level );


		// アニメーション
		if( a_isLevelupAnim )
		{
			// Runs after the level sprite is set, so the pinch case can replace it with the pinch
			// sprite and color.
			SetAnimation( l_bIsLevelUp );
		}


		// サムネ表示
		m_ThumbLevel.text = m_Level.ToString();

		// レベルMAXになったらObjの座標を左にずらして被らないようにする
		if( m_Level == (int)eGAGE_LEVEL.eLvMax )
		{
			Vector3 pos = m_ThumbLevel.parent.transform.localPosition;
			pos.x = 0f;
			m_ThumbLevel.parent.transform.localPosition = pos;
		}
		else
		{
			Vector3 pos = m_ThumbLevel.parent.transform.localPosition;
			pos.x = 15f;
			m_ThumbLevel.parent.transform.localPosition = pos;
		}
		
		
		// ゲージ反映
		m_ProgressBar.value = m_GaugePoint / m_GaugeMax;
	}



	/// <summary>
	/// アニメーションの更新
	/// </summary>
	/// <param name="a_bLevelUp"></param>
	void SetAnimation( bool a_bLevelUp )
	{
		// ゲージMAXチェック
		if( m_GaugePoint >= m_GaugeMax )
		{
			// ゲージMAX
			// アニメーション止める
			m_Anim.SetBool( "GaugeMax" , true );
		}
		else
		{
			m_Anim.SetBool( "GaugeMax" , false );

			// The LevelUp trigger fires only below the maximum; reaching the maximum sets the
			// GaugeMax flag instead.
			if( a_bLevelUp )
			{
				m_Anim.SetTrigger( "LevelUp" );
			}
		}



		// ピンチチェック
		if( m_GaugePoint <= m_PinchPoint )
		{
			// ピンチ
			m_Anim.SetBool( "GaugePinch" , true );
			// Overrides the level sprite and effect color that UpdateGauge chose just before this
			// call.
			GaugeUIChange( (int)eGAGE_LEVEL.ePinch );
		}
		else
		{
			// ピンチ Animationが入っていたら切る
			if( m_Anim.GetBool( "GaugePinch" ) )
			{
				// ピンチじゃない
				m_Anim.SetBool( "GaugePinch" , false );
				GaugeUIChange( (int)eGAGE_LEVEL.eLV0 );
			}
		}
	}


	/// <summary>
	/// レベルの更新
	/// </summary>
	/// <returns>レベルアップしたか</returns>
	bool LevelCheck()
	{
		// レベルの更新
		int l_level = 0;
		// The loop does not stop at the first match, so when ranges share a boundary the later row
		// wins. With rows level 0 [0,50] and level 1 [50,100], 50 points give level 1. Points that
		// fall in no range leave level 0.
		for( int ii = 0 ; ii < m_GaugeLevelPoint.Count ; ++ii )
		{
			if( m_GaugeLevelPoint[ii].low_fan_gauge_num <= m_GaugePoint  //	開始ポイントを超えている 
			&&	m_GaugePoint <= m_GaugeLevelPoint[ii].up_fan_gauge_num ) //  終了ポイントを下回っていない
			{
				// ポイントがこの間にある
				l_level = m_GaugeLevelPoint[ii].level;
			}
		}

		// Tests exact equality only. UpdateGauge clamps beforehand, so any value at or over the
		// maximum arrives here as the maximum and becomes eLvMax (5).
		if( m_GaugePoint == m_GaugeMax )
		{
			l_level = (int)eGAGE_LEVEL.eLvMax;
		}


		// レベルアップチェック
		bool l_bLevelUp = false;
		// Only a rise counts; a drop still updates m_Level but returns false.
		if( m_Level < l_level )
		{
			l_bLevelUp = true;
		}

		m_Level =  l_level;


		return l_bLevelUp;

	}



	/// <summary>
	/// レベルに合わせたUIの変更
	/// </summary>
	void GaugeUIChange( int a_index )
	{
		// a_index must be 0 to 6 to stay inside both arrays; master level values are used as
		// indexes as they stand.
		m_Gauge.spriteName		= m_GageTexNameListByLevel[a_index];
		m_GaugeEffect.color		= m_LvColor[a_index];
	}



	/// <summary>
	/// ポーズ
	/// </summary>
	/// <param name="a_bPause">ポーズ情報</param>
	public override void Pause( bool a_bPause )
	{
		if( a_bPause )
		{
			// Freezes the animator through its speed, so its state and parameters are kept for the
			// resume.
			m_Anim.speed = 0;
		}
		else
		{
			m_Anim.speed = 1;
		}
	}



	/// <summary>
	/// Vゲージがゼロになったか？
	/// </summary>
	/// <returns>ゼロになっていたらtrue</returns>
	public bool IsGaugeEnd()
	{
		// UpdateGauge clamps at 0, so in practice this is true at exactly 0 points.
		if( m_GaugePoint <= 0.0f )
		{
			return true;
		}
		return false;
	}



	/// <summary>
	/// 分割バーのゲージ上限値を取得する
	/// </summary>
	int GetValue( int a_level )
	{
		// Returns the upper bound of the first row with the given level, or 0 when no row matches.
		for( int ii = 0 ; ii < m_GaugeLevelPoint.Count ; ++ii )
		{
			if( m_GaugeLevelPoint[ii].level == a_level )
			{
				return m_GaugeLevelPoint[ii].up_fan_gauge_num;
			}
		}
		return 0;
	}


	/// <summary>
	/// 復帰時のセーブ
	/// </summary>
	public override void RecoverySave()
	{
	}


	/// <summary>
	/// 復帰時のロード
	/// </summary>
	public override void RecoveryLoad()
	{
	}


	/// <summary>
	/// Vゲージポイントプロパティ
	/// </summary>
	public float GaugePoint
	{
		get{ return m_GaugePoint; }
	}


	/// <summary>
	/// Vゲージ最大値プロパティ
	/// </summary>
	public int GaugeMax
	{
		get{ return m_GaugeMax; }
	}



	/// <summary>
	/// Vゲージレベルプロパティ
	/// </summary>
	public int GaugeLevel
	{
		get
		{
			// Unlike LevelCheck, this returns the first matching row, so at a shared boundary the
			// lower level is reported (50 points gives level 0 in the earlier example). It never
			// reports eLvMax.
			for( int ii = 0 ; ii < m_GaugeLevelPoint.Count ; ++ii )
			{
				if( m_GaugeLevelPoint[ii].low_fan_gauge_num <= m_GaugePoint  //	開始ポイントを超えている 
				&&	m_GaugePoint <= m_GaugeLevelPoint[ii].up_fan_gauge_num ) //  終了ポイントを下回っていない
				{
					// ポイントがこの間にある
					return m_GaugeLevelPoint[ii].level;
				}
			}

			return (int)eGAGE_LEVEL.eLV0;
		}
	}

}
