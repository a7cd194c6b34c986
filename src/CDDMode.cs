/*
 * Runs a note mode that takes its chart text and its note-root animator controller from the given
 * note entry, then lets CModeBase build and drive the notes. LoadFunc queues the shared prefabs
 * through the base class and then this mode's two assets. LoadWaitFunc polls this mode's two
 * handles. After they finish, Setup passes the chart text to CommonSetup and then installs the
 * loaded controller on the root Animator. Update does nothing while paused. SkipMotionTime seeks
 * the root's "Visible" state.
 */
using UnityEngine;

/// <summary>
/// DD関連モード
/// </summary>
public class CDDMode : CModeBase
{
	/// <summary>
	/// ロードハンドルインデックス
	/// </summary>
	private enum eNOTE_HANDLE
	{
		/// <summary>
		/// These positions match m_NoteHandle: index 0 holds the chart text asset and index 1 the
		/// animator controller, and ModeSetup reads them by these literal indices.
		/// </summary>
		eOBJ_PARAM,
		eOBJ_ANIM,
		eOBJ_MAX,
	};

	/// <summary>
	/// ロードファイルハンドル
	/// </summary>
	private int[] m_NoteHandle = new int[2];

	/// <summary>
	/// ロード関数
	/// </summary>
	public override void LoadFunc(bool a_bSetting, bool a_bRecovery, CMstMusicNote.CMstMusicNoteData a_NoteData)
	{
		CResourceManager instance = CMonoSingleton<CResourceManager>.Instance;
		base.LoadFunc(a_bSetting, a_bRecovery, a_NoteData);
		CMusicListParam.CMusicData musicSelectParam = CMonoSingleton<CParamManager>.Instance.m_MusicListParam.GetMusicSelectParam();
		CMstMusicNote.CMstMusicNoteData noteData = CMonoSingleton<CTableManager>.Instance.m_MstMusicNote.GetNoteData(musicSelectParam.m_MusicID, musicSelectParam.m_Style, musicSelectParam.m_Difficulty);
		// Both assets are requested by the param and anime IDs of a_NoteData. The base call above
		// has already queued the shared note prefabs.
		this.m_NoteHandle[0] = instance.Load(7u, (uint)a_NoteData.param);
		this.m_NoteHandle[1] = instance.Load(7u, (uint)a_NoteData.anime);
	}

	/// <summary>
	/// ロード待ち。
	/// </summary>
	public override bool LoadWaitFunc()
	{
		CResourceManager instance = CMonoSingleton<CResourceManager>.Instance;
		for (int i = 0; i < this.m_NoteHandle.Length; i++)
		{
			// Returns false at the first handle still loading, so the caller keeps polling until
			// every handle is done before it calls Setup.
			if (!instance.IsLoadEnd(this.m_NoteHandle[i]))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// セットアップ。
	/// </summary>
	public override void Setup(CModeBase.stSetupParam a_param)
	{
		base.Setup(a_param);
		base.m_NoteRoot = a_param.m_NoteRoot;
		// m_NoteAnim must be set before ModeSetup, which installs the controller on it. m_2DCamera
		// must be set before CommonSetup copies it into each note.
		base.m_NoteAnim = this.m_NoteRoot.GetComponent<Animator>();
		base.m_2DCamera = a_param.m_2DCamera;
		this.m_NoteList = this.ModeSetup(a_param);
	}

	/// <summary>
	/// アニメーション時間を指定時間まで進める
	/// </summary>
	public override void SkipMotionTime(float a_time)
	{
		// Converts seconds into a normalized position in the current state. Example: a_time 1.5 on
		// a 3-second state plays "Visible" on layer 0 at 0.5.
		float stateTime = this.NoteAnimNormalizeTime(a_time);
		this.m_NoteAnim.Play("Visible", 0, stateTime);
	}

	/// <summary>
	/// 更新。
	/// </summary>
	public override void Update(int a_NowFrame, int a_OffsetFrame, bool a_bAutoPlay)
	{
		// While paused, neither note updates nor autoplay input run for the frame passed in.
		if (this.m_bPause)
		{
			return;
		}
		base.Update(a_NowFrame, a_OffsetFrame, a_bAutoPlay);
	}

	/// <summary>
	/// ポーズ中か設定
	/// </summary>
	public override void Pause(bool a_bPause)
	{
		base.Pause(a_bPause);
	}

	/// <summary>
	/// 復帰前状態保存
	/// </summary>
	public override void RecoverySave()
	{
		base.RecoverySave();
	}

	/// <summary>
	/// 復帰読み込み
	/// </summary>
	public override void RecoveryLoad()
	{
		base.RecoveryLoad();
	}

	/// <summary>
	/// ノードアニメーション位置を設定
	/// </summary>
	private float NoteAnimNormalizeTime(float a_time)
	{
		float result = 0f;
		// A time of zero returns 0 without querying the animator. Any other time is divided by the
		// length of the state now playing on layer 0, so 1.0 means one full pass of that state.
		if (a_time != 0f)
		{
			AnimatorStateInfo currentAnimatorStateInfo = this.m_NoteAnim.GetCurrentAnimatorStateInfo(0);
			result = a_time / currentAnimatorStateInfo.length;
		}
		return result;
	}

	/// <summary>
	/// ノードセットアップ
	/// </summary>
	private CNoteButtonBase[] ModeSetup(CModeBase.stSetupParam a_param)
	{
		CResourceManager instance = CMonoSingleton<CResourceManager>.Instance;
		TextAsset textAsset = instance.GetData(this.m_NoteHandle[0]) as TextAsset;
		// a_param is a struct passed by value, so m_Text set here reaches only the copy handed to
		// CommonSetup.
		a_param.m_Text = textAsset;
		CNoteButtonBase[] result = base.CommonSetup(a_param);
		// The controller is assigned only after CommonSetup has built every note.
		this.m_NoteAnim.runtimeAnimatorController = (instance.GetData(this.m_NoteHandle[1]) as RuntimeAnimatorController);
		return result;
	}
}
