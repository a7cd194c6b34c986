/*
 * Shows a voltage gauge as a progress bar that counts down from a maximum. MinusBar lowers the
 * target value, and SetBar clamps it and starts a half-second tween from the bar's current fill.
 * When the tween finishes, EndTweenBar commits the value and toggles the animator's "Max" flag
 * once the remaining amount reaches zero. Until Setup has run, CheckMax reports false.
 */
using UnityEngine;

/// ボルテージゲージ 実装
public class CMusicVoltageGauge : CMusicPartsBase
{
	private GameObject m_RootObj;
	private Animator m_Anim;
	private UIProgressBar m_Bar;
	// 最大値と今の値、今の値がそのまま表示 到達でアニメ情報
	private int m_MaxVoltage;
	/// <summary>
	/// Remaining amount; it starts at the maximum and counts down toward 0.
	/// </summary>
	private int m_NowVoltage;
	// 初期化済か？
	private bool m_bInit = false;
	
	// スライドアニメーション
	private bool m_bAnimation;
	/// <summary>
	/// Target of the current or last tween, committed to m_NowVoltage only when the tween finishes.
	/// </summary>
	private int m_SetValue;

	// プロパティ
	public int MaxVoltage{ get{ return (int)this.m_MaxVoltage; } }
	/// <summary>
	/// Reports the amount used, so a maximum of 100 with 30 remaining gives 70.
	/// </summary>
	public int NowVoltage{ get{ return ( this.m_MaxVoltage - this.m_NowVoltage ); } }
	//----------------------------------------------
	//　メソッド
	//----------------------------------------------
	// セットアップ
	public void Setup( GameObject a_RootObj, int a_MaxVoltage )
	{
		try{
			// 参照を保持
			this.m_RootObj = a_RootObj;
			this.m_Anim = a_RootObj.GetComponent<Animator>();
			this.m_MaxVoltage = a_MaxVoltage;
			this.m_NowVoltage = a_MaxVoltage;
			this.m_Bar = a_RootObj.GetComponent<UIProgressBar>();
			this.m_bInit = true;
		}catch( System.Exception e ){
			Debug.LogError( "Not Hit VoltageGauge UI!" + e );
		}
		
	}

	public override void Release(){}
	public override void RecoverySave(){}
	public override void RecoveryLoad(){}

	//----------------------
	// ボルテージを設定
	// アニメーション付の場合
	//----------------------
	public void MinusBar( int a_minus )
	{
		CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 265, 79, false, 0, false, 0);

		// The target is clamped into 0..max inside SetBar. A negative a_minus raises the gauge.
		// While a tween is running, continue from its pending target instead of the old value.
		int baseValue = this.m_bAnimation ? this.m_SetValue : this.m_NowVoltage;
		this.m_SetValue = baseValue - a_minus;

		//　対象のバーに値を設定
		SetBar();
	}

	//------------------------------------------
	//　バーに反映、アニメーション付で！
	//------------------------------------------
	private void SetBar()
	{
		if( this.m_SetValue < 0 )
		{
			this.m_SetValue = 0;
		}
		if( this.m_SetValue > m_MaxVoltage )
		{
			this.m_SetValue = m_MaxVoltage;
		}
		float setVal = (float)this.m_SetValue;
		float setMax = (float)this.m_MaxVoltage;
		// Fill fraction, so 25 of 100 gives 0.25; a maximum of 0 gives NaN from the float
		// division.
		float val = (float)setVal / (float)setMax;
		TweenBar(this.m_Bar.value, val );
	}

	private void TweenBar(float a_from, float a_to )
	{
		TweenProgressValue progressTween = this.m_RootObj.GetComponent<TweenProgressValue>();
		
		progressTween.enabled = true;
		progressTween.ResetToBeginning();
		progressTween.duration = 0.50f;
		progressTween.value = this.m_Bar.value;
		progressTween.from = a_from;
		progressTween.to = a_to;
		// Set replaces the finish callbacks, so repeated tweens leave only one EndTweenBar
		// registered.
		EventDelegate.Set( progressTween.onFinished, new EventDelegate.Callback( this.EndTweenBar ) );
		progressTween.PlayForward();
		this.m_bAnimation = true;

		this.SetFlash( true );

	}
	// アニメーション終了
	public void EndTweenBar()
	{
		this.SetFlash( false );
		this.m_NowVoltage = this.m_SetValue;
		this.m_bAnimation = false;
		// "Max" turns on when the remaining amount is 0 or less, which the clamp makes exactly 0.
		this.SetMax( this.CheckMax() );
	}
	// ポーズ
	public override void Pause( bool a_bPause )
	{
	}

	//-----------------
	//　値がMaxか確認
	//-----------------
	public bool CheckMax()
	{
		if( !this.m_bInit ){ return false; }
		return( this.m_NowVoltage <= 0 );
	}
	// Max用のアニメを実行
	private void SetMax( bool a_bMax )
	{
		this.m_Anim.SetBool( "Max", a_bMax );
	}
	// Flash用のアニメを実行
	private void SetFlash( bool a_bFlash )
	{
		// The sound plays on both calls, at the start and at the end of a tween.
		CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 265, 80, false, 0, false, 0);
		this.m_Anim.SetBool( "Flash", a_bFlash );
	}
}
