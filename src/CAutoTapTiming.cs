/*
 * Runs a tap-timing calibration: a rhythm sound effect loops, the player taps a marker near a cue
 * point in each loop, and the average tap offset becomes a frame count read through GetTapTiming.
 * SetStartSetting shows one start button, resets state and can begin a description phase that only
 * loops the sound and pulses the icon. OnStartClick resets again and moves through a button fade
 * into the measuring phase. Update runs the phase held in m_Progress only while IsPlayingAnimation
 * returns true, so the panel's in and out animations pause the flow. The end phase raises
 * m_bEndFlag and waits for it to be cleared from outside before going idle.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 自動タップの調整
/// </summary>
public class CAutoTapTiming : MonoBehaviour
{
	/// <summary>
	/// Phases run by Update; eINIT does nothing, and eMAX is never assigned here.
	/// </summary>
	public enum ePROG
	{
		eINIT = 0,			// 初期化
		eDESCRIPTION,		// 説明
		eSETTING_START,		// タップ設定
		eSETTING,			// タップ設定
		eSETTING_END,		// タップ設定
		eMAX
	}

	public enum eSTART_MODE
	{
		eAUTO = 0,		// 自動調整ボタンを表示
		eMANUAL,		// 手動調整ボタンを表示
		eMAX
	}

	/// <summary>
	/// One frame at 30 fps; CalcTapTiming truncates it to 33 ms before dividing by it.
	/// </summary>
	private const float kFRAME_TIME = 1.0f / 30.0f;
	/// <summary>
	/// Length of the button fade-out, about 0.1 s.
	/// </summary>
	private const float kFADE_TIME = 0.10000001f;
	private const int kJUDGE_FRAME = 10;
	private const int kJUDGE_COUNT = 10;
	private const long kALL = 2666;		// 効果音が鳴る全体の時間
	private const long kJUDGE = 2100;	// 効果音が鳴る合図の時間
	private const long kMARGIN = 333;	// 判定位置マージン
	/// <summary>
	/// The tap window runs from 1767 ms to 2433 ms of each loop of the sound, centred on the 2100
	/// ms cue.
	/// </summary>
	private const long kJUDGE_START = kJUDGE - kMARGIN;	// 開始時間
	private const long kJUDGE_END = kJUDGE + kMARGIN;	// 終了時間

	public UILabel m_TextLabel;				// 説明文字列のテキストラベル
	public GameObject m_ButtonAuto;			// 自動調整ボタン
	public GameObject m_ButtonManual;		// 手動調整ボタン
	public UISprite m_TapIcon;				// アイコン

	[SerializeField] private Animator m_Animator;
	[SerializeField] private Animator m_TapAnimator;
	/// <summary>
	/// Becomes true at the first PlayAnimation call; until then IsPlayingAnimation never holds back
	/// Update.
	/// </summary>
	private bool m_bPlayInit = false;
	/// <summary>
	/// Last requested panel state, so PlayAnimation ignores a repeated in or out request.
	/// </summary>
	private bool m_bVisible = false;

	/// <summary>終了するか</summary>
	[HideInInspector] public bool m_bEndFlag { get; set; }

	/// <summary>タップタイミング進行</summary>
	private ePROG m_Progress = ePROG.eINIT;

	/// <summary>処理のサブ</summary>
	int m_iSubProgress = 0;

	/// <summary>サウンド用ハンドル</summary>
	private int m_iSeHandle = -1;

	/// <summary>タイマー</summary>
	private float m_fTimer = 0.0f;

	/// <summary>全体のタイマー(フレーム落ち対策)</summary>
	private float m_fTimerAll = 0.0f;

	/// <summary>効果音再生で使うタイミングのタイマー</summary>
	private long m_lTimerPlay = 0;

	/// <summary>効果音の再生回数</summary>
	private int m_iPlayCount = 0;

	/// <summary>タップ</summary>
	private bool m_bTap = false;

	/// <summary>タップ開始</summary>
	private bool m_bTapStart = false;

	/// <summary>タップの受付終了</summary>
	private bool m_bTapEnd = false;

	/// <summary>タップの判定結果</summary>
	private int m_iTapResult = 0;

	/// <summary>タップのタイミング</summary>
	private List<long> m_lTapTime = new List<long>();

	//-------------------------------
	// ↓MonoBehaviour実装
	// Use this for initialization
	private void Start()
	{
		m_bEndFlag = false;
	}
	
	// Update is called once per frame
	private void Update()
	{
		// IsPlayingAnimation returns true before any animation was played, or once layer 0's
		// current state reaches normalized time 1, so every phase waits while a panel animation is
		// still running.
		if (!IsPlayingAnimation())
		{
			return;
		}

		switch(m_Progress)
		{
		case ePROG.eINIT:		break;
		case ePROG.eDESCRIPTION:		FuncDescription();		break;
		case ePROG.eSETTING_START:		FuncSettingStart();		break;
		case ePROG.eSETTING:			FuncSetting();			break;
		case ePROG.eSETTING_END:		FuncSettingEnd();		break;
		}
	}

	// アプリポーズ
	void OnApplicationPause(bool focusStatus)
	{
	}

	//-------------------------------
	// ↓ローカル関数
	/// <summary>
	/// 説明中
	/// </summary>
	private void FuncDescription()
	{
		// リズム取りSEを鳴らす
		if (m_iSeHandle == -1)
		{
			// With no sound yet, one second of frame time passes before the loop starts.
			m_fTimer += Time.deltaTime;
			if (m_fTimer < 1.0f) return;
			m_fTimer = 0.0f;

			m_iPlayCount = 0;
			m_iSeHandle = CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 7, 60, false, 0, false, 0);
		}
		else if (CMonoSingleton<CSoundManager>.Instance.GetTime(CSoundManager.eSoundType.eST_SE, m_iSeHandle) >= kALL || CMonoSingleton<CSoundManager>.Instance.IsPlayEnd(CSoundManager.eSoundType.eST_SE, m_iSeHandle) == true)
		{
			// A loop counts as finished at 2666 ms or when playback ends; it is restarted and the
			// icon cue is re-armed.
			m_bTapStart = false;
			CMonoSingleton<CSoundManager>.Instance.Stop(CSoundManager.eSoundType.eST_SE, m_iSeHandle);
			m_iSeHandle = CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 7, 60, false, 0, false, 0);
		}
		m_lTimerPlay = CMonoSingleton<CSoundManager>.Instance.GetTime(CSoundManager.eSoundType.eST_SE, m_iSeHandle);

		// Once per loop, when playback passes 1767 ms, the icon animation starts; this count is
		// cleared by Reset in OnStartClick before measuring begins.
		if (!m_bTapStart && m_lTimerPlay >= kJUDGE_START)
		{
			++m_iPlayCount;
			m_TapAnimator.Play("AutoTapIconLoop");
			m_bTapStart = true;
		}
	}

	/// <summary>
	/// 調整開始表示
	/// </summary>
	private void FuncSettingStart()
	{
		m_fTimer += Time.deltaTime;

		// Alpha falls linearly, e.g. 0.05 s in gives 0.5; the last frame can go below zero, so
		// both buttons are set to exactly 0 below.
		float fAlpha = m_fTimer / kFADE_TIME;
		m_ButtonAuto.GetComponent<UITexture>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f - fAlpha);
		m_ButtonManual.GetComponent<UITexture>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f - fAlpha);

		if (m_fTimer >= kFADE_TIME)
		{
			m_ButtonAuto.GetComponent<UITexture>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
			m_ButtonManual.GetComponent<UITexture>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);

			m_fTimer = 0.0f;
			// m_fTimer is reset so FuncSetting starts its one-second lead-in from zero.
			m_Progress = ePROG.eSETTING;
		}
	}

	/// <summary>
	/// 調整中
	/// </summary>
	private void FuncSetting()
	{
		// リズム取りSEを鳴らす
		if (m_iSeHandle == -1)
		{
			// Same one-second lead-in as the description phase; m_fTimerAll does not advance
			// during it because of the early return.
			m_fTimer += Time.deltaTime;
			if (m_fTimer < 1.0f) return;
			m_fTimer = 0.0f;
			m_iSeHandle = CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 7, 60, false, 0, false, 0);
		}
		else if (CMonoSingleton<CSoundManager>.Instance.GetTime(CSoundManager.eSoundType.eST_SE, m_iSeHandle) >= kALL || CMonoSingleton<CSoundManager>.Instance.IsPlayEnd(CSoundManager.eSoundType.eST_SE, m_iSeHandle) == true)
		{
			// A loop has finished: the tap window is re-armed and the loop counted; after the
			// tenth finished loop the average is computed and the end phase begins.
			m_bTap = false;
			m_bTapStart = false;
			m_bTapEnd = false;

			++m_iPlayCount;
			if(m_iPlayCount < kJUDGE_COUNT)
			{
				CMonoSingleton<CSoundManager>.Instance.Stop(CSoundManager.eSoundType.eST_SE, m_iSeHandle);
				m_iSeHandle = CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 7, 60, false, 0, false, 0);
			}
			else
			{
				CalcTapTiming();
				CMonoSingleton<CSoundManager>.Instance.Stop(CSoundManager.eSoundType.eST_SE, m_iSeHandle);
				m_Progress = ePROG.eSETTING_END;
				return;
			}
		}
		m_lTimerPlay = CMonoSingleton<CSoundManager>.Instance.GetTime(CSoundManager.eSoundType.eST_SE, m_iSeHandle);
		// Frame time summed from the sound's start, used as a second limit on the measurement.
		m_fTimerAll += Time.deltaTime;

		// 全体時間を超えたら終了
		if ((m_fTimerAll * 1000.0f) > (kALL * (kJUDGE_COUNT + 1)))
		{
			// Past 11 loops of frame time (2666 × 11 = 29326 ms) the measurement ends with the
			// taps recorded so far, even if fewer than ten loops were counted.
			CalcTapTiming();
			CMonoSingleton<CSoundManager>.Instance.Stop(CSoundManager.eSoundType.eST_SE, m_iSeHandle);
			m_Progress = ePROG.eSETTING_END;
			return;
		}

		// 入力可能判定
		if (m_bTapStart == false)
		{
			// The window opens at 1767 ms and closes at 2433 ms; a tap in OnTapClick also closes
			// it through m_bTapEnd, so at most one tap is taken per loop.
			if (m_lTimerPlay >= kJUDGE_START)
			{
				m_bTap = true;
				m_bTapStart = true;
			}
		}
		else
		{
			if (m_bTapEnd == false)
			{
				if (m_lTimerPlay >= kJUDGE_END)
				{
					m_bTap = false;
					m_bTapEnd = true;
				}
			}
		}
	}

	/// <summary>
	/// タップタイミングの算出
	/// </summary>
	private void CalcTapTiming()
	{
		// 判定結果算出
		long lResult = 0;
		// Averages the offsets, then turns milliseconds into frames by dividing by 33, both by
		// integer division toward zero: offsets 50, 70 and 90 give 210 / 3 = 70, then 70 / 33 = 2;
		// a single −40 gives −1. With no taps the result is 0.
		if (m_lTapTime.Count > 0)
		{
			for (int i = 0; i < m_lTapTime.Count; ++i)
			{
				lResult += m_lTapTime[i];
			}
			lResult /= m_lTapTime.Count;
			lResult /= (long)(kFRAME_TIME * 1000.0f);
		}
		m_iTapResult = (int)lResult;
	}

	/// <summary>
	/// 調整結果の取得
	/// </summary>
	public int GetTapTiming()
	{
		// Frame count from the last CalcTapTiming; positive means taps came after the cue,
		// negative before it.
		return m_iTapResult;
	}

	/// <summary>
	/// 調整終了
	/// </summary>
	private void FuncSettingEnd()
	{
		// Step 0 starts the out animation, which pauses Update until it ends, and raises
		// m_bEndFlag; step 1 holds while the flag is true, and in this class only Start clears it,
		// so it must be cleared through the public setter; step 2 returns to idle but leaves
		// m_iSubProgress at 2 until Reset.
		switch(m_iSubProgress)
		{
		case 0:
			PlayAnimation(false);
			m_bEndFlag = true;
			++m_iSubProgress;
			break;

		case 1:
			if (m_bEndFlag == true) break;
			++m_iSubProgress;
			break;

		case 2:
			m_Progress = ePROG.eINIT;
			break;
		}
	}

	/// <summary>
	/// 初期化
	/// </summary>
	private void Reset()
	{
		// Clears all measurement state and restores both buttons to full opacity and the intro
		// text; the handle is set to -1 without stopping the sound, so OnStartClick stops it
		// first.
		m_Progress = ePROG.eINIT;
		m_iSubProgress = 0;
		m_iSeHandle = -1;
		m_fTimer = 0.0f;
		m_fTimerAll = 0.0f;
		m_lTimerPlay = 0;
		m_iPlayCount = 0;
		m_bTap = false;
		m_bTapStart = false;
		m_bTapEnd = false;
		m_lTapTime.Clear();
		m_ButtonAuto.GetComponent<UITexture>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		m_ButtonManual.GetComponent<UITexture>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

		m_TextLabel.text = "タップタイミングの自動調整を開始します。\n\n音に合わせてリズムマーカーをタップして下さい。";
		m_TapAnimator.Play("AutoTapIconLoopWait");
	}

	/// <summary>
	/// ボタンイベント 開始
	/// </summary>
	public void OnStartClick()
	{
		//開始済みか自動調整が始まる直前までしか反応しない
		if (m_Progress == ePROG.eSETTING_START) return;

		// Clicks are ignored only during the fade; in any other phase, even mid-measurement, the
		// sound stops and measuring restarts from a cleared state.
		if (m_iSeHandle != -1)
		{
			CMonoSingleton<CSoundManager>.Instance.Stop(CSoundManager.eSoundType.eST_SE, m_iSeHandle);
			m_iSeHandle = -1;
		}

		Reset();
		m_TextLabel.text = "４拍目の高い音にあわせてマーカーを\n１０回タップしてください。";
		m_Progress = ePROG.eSETTING_START;
	}

	/// <summary>
	/// ボタンイベント キャンセル
	/// </summary>
	public void OnCancelClick()
	{
		//開始済みか自動調整が始まる直前までしか反応しない
		if (m_Progress == ePROG.eSETTING_START) return;

		// Stops the loop and hides the panel; the other measurement state stays until the next
		// Reset.
		if (m_iSeHandle != -1)
		{
			CMonoSingleton<CSoundManager>.Instance.Stop(CSoundManager.eSoundType.eST_SE, m_iSeHandle);
			m_iSeHandle = -1;
		}
		m_Progress = ePROG.eINIT;
		PlayAnimation(false);
	}

	/// <summary>
	/// ボタンイベント タップ
	/// </summary>
	public void OnTapClick()
	{
		if (m_Progress != ePROG.eSETTING) return;

		// Stores lTime − 2100 ms, so a tap at 2150 ms stores +50 and one at 2000 ms stores −100;
		// clearing m_bTap and setting m_bTapEnd closes the window for this loop.
		if (m_bTap == true)
		{
			m_bTap = false;
			m_bTapEnd = true;
			long lTime = CMonoSingleton<CSoundManager>.Instance.GetTime(CSoundManager.eSoundType.eST_SE, m_iSeHandle);
			m_lTapTime.Add((lTime - kJUDGE));
			int count = m_lTapTime.Count - 1;
			Debug.Log("Num:" + count + " Time:" + m_lTapTime[count]);
		}
	}

	/// <summary>
	/// 開始する際の設定
	/// </summary>
	public void SetStartSetting(eSTART_MODE a_eMode, bool a_bDescription = true)
	{
		// eMAX matches neither case and leaves both buttons as they were.
		switch(a_eMode)
		{
		case eSTART_MODE.eAUTO:
			m_ButtonAuto.SetActive(true);
			m_ButtonManual.SetActive(false);
			break;

		case eSTART_MODE.eMANUAL:
			m_ButtonAuto.SetActive(false);
			m_ButtonManual.SetActive(true);
			break;
		}

		Reset();
		// Without the description the phase stays eINIT, and nothing runs until OnStartClick.
		if (a_bDescription)
		{
			m_Progress = ePROG.eDESCRIPTION;
		}
	}

	/// <summary>
	/// アニメーション開始
	/// </summary>
	public void PlayAnimation(bool a_bIn)
	{
		// A request for the current state is ignored, and nothing happens without an Animator.
		if (a_bIn == m_bVisible) return;

		if (m_Animator == null) return;

		if (a_bIn)
		{
			// While the panel is shown, BackButtonStop is set in the shared local parameters; it
			// is cleared again on the way out.
			CMonoSingleton<CParamManager>.Instance.m_LocalParam.BackButtonStop = true;
			m_Animator.Play("AutoTapTimingIn");
		}
		else
		{
			CMonoSingleton<CParamManager>.Instance.m_LocalParam.BackButtonStop = false;
			m_Animator.Play("AutoTapTimingOut");
		}
		m_bVisible = a_bIn;
		m_bPlayInit = true;
	}

	/// <summary>
	/// アニメーション再生中か
	/// </summary>
	public bool IsPlayingAnimation()
	{
		if (!m_bPlayInit)
		{
			return true;
		}

		bool bResult = false;

		// Normalized time is read from layer 0's current state; 1.0 means one full play of that
		// state has elapsed.
		if (m_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f) bResult = true;

		return bResult;
	}
}
