/*
 * Runs a note mode that adds to the shared note logic a placement file, start and end icon prefabs
 * and a CNoteAnimSS that animates the notes frame by frame. LoadFunc picks the placement file by
 * context. Setup parses that file and registers every built note with the SS animator. Update,
 * Pause, CalcStart and the recovery methods forward to the SS animator alongside the base
 * behaviour.
 */
using UnityEngine;

/// <summary>
/// SS関連モード
/// </summary>
public class CSSMode : CModeBase
{
	/// <summary>
	/// ロードハンドルインデックス
	/// </summary>
	private enum eNOTE_HANDLE
	{
		/// <summary>
		/// Slots of m_NoteHandle: chart text, end icon prefab, start icon prefab and placement
		/// text, read by these literal indices in ModeSetup.
		/// </summary>
		eOBJ_SS_PARAM = 0,
		eOBJ_SS_END_ICON,
		eOBJ_SS_START_ICON,
		eOBJ_SS_PLACE,
		eOBJ_MAX,
	};

	/// <summary>
	/// ロードファイルハンドル
	/// </summary>
	private int[] m_NoteHandle = new int[4];

	/// <summary>
	/// 配置情報読み込みクラス
	/// </summary>
	private CMusicPlaceAnalyze m_PlaceAnalyze = new CMusicPlaceAnalyze();

	/// <summary>
	/// SSアニメーション情報クラス
	/// </summary>
	private CNoteAnimSS m_SSNoteAnim = new CNoteAnimSS();

	/// <summary>
	/// ロード関数
	/// </summary>
	public override void LoadFunc(bool a_bSetting, bool a_bRecovery, CMstMusicNote.CMstMusicNoteData a_NoteData)
	{
		CResourceManager instance = CMonoSingleton<CResourceManager>.Instance;
		base.LoadFunc(a_bSetting, a_bRecovery, a_NoteData);
		CMusicListParam.CMusicData musicSelectParam = CMonoSingleton<CParamManager>.Instance.m_MusicListParam.GetMusicSelectParam();
		CMstMusicNote.CMstMusicNoteData noteData = CMonoSingleton<CTableManager>.Instance.m_MstMusicNote.GetNoteData(musicSelectParam.m_MusicID, musicSelectParam.m_Style, musicSelectParam.m_Difficulty);
		// The chart ID comes from the note entry looked up for the selected music's ID, style and
		// difficulty.
		this.m_NoteHandle[0] = instance.Load(7u, (uint)noteData.param);
		this.m_NoteHandle[1] = instance.Load(7u, 141u);
		this.m_NoteHandle[2] = instance.Load(7u, 148u);
		// The placement file is a fixed ID in setting mode, the last live's placement when
		// recovering, and otherwise the starting live's placement. a_bSetting takes priority when
		// both flags are set.
		if (a_bSetting)
		{
			this.m_NoteHandle[3] = instance.Load(7u, 51u);
		}
		else if (a_bRecovery)
		{
			CAsLastLive lastLive = CMonoSingleton<CParamManager>.Instance.m_MusicParam.m_LastLive;
			this.m_NoteHandle[3] = instance.Load(7u, (uint)lastLive.ss_place_id);
		}
		else
		{
			CAsStartLive startLive = CMonoSingleton<CParamManager>.Instance.m_MusicParam.m_StartLive;
			this.m_NoteHandle[3] = instance.Load(7u, (uint)startLive.ss_place_id);
		}
	}

	/// <summary>
	/// ロード待ち。
	/// </summary>
	public override bool LoadWaitFunc()
	{
		CResourceManager instance = CMonoSingleton<CResourceManager>.Instance;
		for (int i = 0; i < this.m_NoteHandle.Length; i++)
		{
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
		base.m_NoteAnim = this.m_NoteRoot.GetComponent<Animator>();
		base.m_2DCamera = a_param.m_2DCamera;
		this.m_NoteList = this.ModeSetup(a_param);
		// The offset frame is copied from the judge once the notes are built.
		this.m_SSNoteAnim.OffsetFrame = a_param.m_Judge.m_OffsetFrame;
	}

	/// <summary>
	/// 更新。
	/// </summary>
	public override void Update(int a_NowFrame, int a_OffsetFrame, bool a_bAutoPlay)
	{
		if (this.m_bPause)
		{
			return;
		}
		// The SS animator advances to this frame before the base note update and autoplay run.
		this.m_SSNoteAnim.Update(a_NowFrame);
		base.Update(a_NowFrame, a_OffsetFrame, a_bAutoPlay);
	}

	/// <summary>
	/// 計算開始
	/// </summary>
	public override void CalcStart(float a_time)
	{
		this.m_SSNoteAnim.CalcStart(a_time);
	}

	/// <summary>
	/// ポーズ中か設定
	/// </summary>
	public override void Pause(bool a_bPause)
	{
		// The SS animator is paused or resumed before the root animator and the notes.
		this.m_SSNoteAnim.Pause(a_bPause);
		base.Pause(a_bPause);
	}

	/// <summary>
	/// 復帰前状態保存
	/// </summary>
	public override void RecoverySave()
	{
		// Note animation entries are saved first, then the SS animator's own state.
		base.RecoverySave();
		this.m_SSNoteAnim.SaveSSNoteAnim();
	}

	/// <summary>
	/// 復帰読み込み
	/// </summary>
	public override void RecoveryLoad()
	{
		CMusicParameter data = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);
		// The frame comes from the saved time before base.RecoveryLoad restores the notes. After
		// that the SS state is loaded, recalculated for that frame and its transforms are set.
		int nowFrame = CDefine.ChangeFrame(data.m_time);
		base.RecoveryLoad();
		this.m_SSNoteAnim.LoadSSNoteAnim();
		this.m_SSNoteAnim.CalcNoteAnim(nowFrame);
		this.m_SSNoteAnim.SetupTransform(nowFrame);
	}

	/// <summary>
	/// 復帰後最終ノードの処理。
	/// </summary>
	protected override void RecoveryEndNoteFunc(CNoteButtonBase a_Button)
	{
		// base.RecoveryLoad calls this for each note already past its end just frame, removing
		// that note from the SS animator.
		this.m_SSNoteAnim.EndRemove(a_Button);
	}

	/// <summary>
	/// ノードセットアップ
	/// </summary>
	private CNoteButtonBase[] ModeSetup(CModeBase.stSetupParam a_param)
	{
		CResourceManager instance = CMonoSingleton<CResourceManager>.Instance;
		TextAsset textAsset = instance.GetData(this.m_NoteHandle[3]) as TextAsset;
		// The placement data is given to the SS animator and the end and start icons are set
		// before CommonSetup builds the notes. Each built note is then registered together with
		// the parsed chart data.
		this.m_PlaceAnalyze.LoadData(textAsset.bytes);
		this.m_SSNoteAnim.SetPlaceParameter(this.m_PlaceAnalyze);
		GameObject original = instance.GetData(this.m_NoteHandle[1]) as GameObject;
		this.m_SSNoteAnim.SetEndNote(original, a_param.m_EndNoteRoot);
		GameObject original2 = instance.GetData(this.m_NoteHandle[2]) as GameObject;
		this.m_SSNoteAnim.SetStartNote(original2, a_param.m_StatNoteRoot);
		textAsset = (instance.GetData(this.m_NoteHandle[0]) as TextAsset);
		a_param.m_Text = textAsset;
		CNoteButtonBase[] array = base.CommonSetup(a_param);
		for (int i = 0; i < array.Length; i++)
		{
			this.m_SSNoteAnim.SetNoteParameter(this.m_NoteAnalyze, array[i]);
		}
		return array;
	}

	/// <summary>
	/// エンドアイコンの数を返却する
	/// </summary>
	public override int EndIconCount
	{
		get
		{
			// Comes from the SS animator.
			return this.m_SSNoteAnim.GetEndIconNum();
		}
	}
}
