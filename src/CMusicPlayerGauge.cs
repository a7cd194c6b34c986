/*
 * Shows player stamina as a progress bar and a number, and spawns a floating label for each
 * change. Setup starts stamina full. MinusBar subtracts, clamps through SetBar, refreshes the
 * number and spawns the change label; PlusBar reuses it with a negated amount.
 */
using UnityEngine; 

/*===========================================================================================*/
/*! 
 *  プレイヤー体力ゲージ
 *  
 *  
*/
/*===========================================================================================*/
public class CMusicPlayerGauge : CMusicPartsBase
{
	private GameObject 	m_RootObj;		// 制御UI

	private UIProgressBar m_Bar;	// 体力ゲージ


	// 最大体力
	public int MaxStamina { get{ return m_MaxStamina; } }
	private int m_MaxStamina;

	// 現在体力
	public int NowStamina { get{ return m_NowStamina; } }
	private int m_NowStamina;


	// 体力表示Label
	private UILabel m_StaminaLbl;

	// 変化数表示
	private Object m_ChangeStaminaPrefab;
	private Transform m_ChangeStaminaRoot;



	public CMusicPlayerGauge()
	{
		
	}


	/// <summary>
	/// 初期値のセット
	/// <param name="a_RootObj">制御するゲージのUI</param>
	/// <param name="a_MaxStamina">プレイヤー体力</param>
	/// </summary>
	public void Setup( GameObject a_RootObj , int a_MaxStamina )
	{
		try
		{
			m_RootObj			= a_RootObj;
			m_MaxStamina		= a_MaxStamina;
			m_NowStamina		= a_MaxStamina;

			m_Bar				= a_RootObj.GetComponent<UIProgressBar>();
			// FindChild returns null for a missing child, so GetComponent throws and the catch
			// logs it; the fields assigned after this line stay unset.
			m_StaminaLbl		= a_RootObj.transform.FindChild( "Label" ).GetComponent<UILabel>();
			m_ChangeStaminaPrefab = Resources.Load( "Fixed/Prefab/Cheer/ChangeStamina" );
			m_ChangeStaminaRoot = m_RootObj.transform.FindChild( "ChangeStaminaRoot" );

			SetStaminaLabel( m_NowStamina );
		}
		catch( System.Exception e )
		{
			Debug.LogError( "Not Hit Bar UI!" + e );
		}
	}


	public override void Release()
	{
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
	/// 減少
	/// </summary>
	public void MinusBar( int a_minus )
	{
		// Not clamped here. SetBar clamps before the label is refreshed, so the number always
		// shows the clamped value.
		m_NowStamina -= a_minus;
		SetBar();
		SetStaminaLabel( m_NowStamina );

		// Passes the requested amount, not the clamped difference: at 10 stamina, MinusBar(30)
		// leaves 0 but shows 30 as the change.
		CreateChangeStamina( a_minus );
	}



	/// <summary>
	/// 増加
	/// </summary>
	public void PlusBar( int a_plus )
	{
		MinusBar( -a_plus );
	}



	public void SetStaminaLabel( int a_stamina )
	{
		if( m_StaminaLbl != null )
		{
			m_StaminaLbl.text = a_stamina.ToString();
		}
	}


	public void CreateChangeStamina( int change )
	{
		var go = Object.Instantiate( m_ChangeStaminaPrefab ) as GameObject;
		go.transform.SetParent( m_ChangeStaminaRoot );
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;

		UILabel label = go.GetComponent<UILabel>();
		// A positive change is a loss and gets no prefix, so 30 is negated and shows as -30. A
		// negative change is a gain, so -20 becomes +20.
		label.text = (change >= 0 ? "" : "+") + (-change);
		if( change < 0 )
		{
			// 回復なら黄色
			label.color = Color.yellow;
		}
	}

	//--------------------------------------------------------------------
	// ローカル関数
	void SetBar()
	{
		// ゲージバーのセット
		if( m_NowStamina < 0 )
		{
			m_NowStamina = 0;
		}
		if( m_NowStamina > m_MaxStamina )
		{
			m_NowStamina = m_MaxStamina;
		}

		// Example: 75 of 100 gives a bar value of 0.75. The float casts avoid integer division,
		// which would give 0.
		float ratio	= (float)m_NowStamina / (float)m_MaxStamina;
		m_Bar.value	= ratio;
	}


	/// <summary>
	/// ポーズ
	/// </summary>
	/// <param name="a_bPause">ポーズ情報</param>
	public override void Pause( bool a_bPause )
	{
	}

}
