/*
 * Holds the note logic shared by the play modes. It loads the five note prefabs, builds one note
 * button per chart entry, drives their per-frame update and late update, handles pause and
 * autoplay, and saves and restores their animation state for recovery. A derived mode calls
 * LoadFunc, waits on LoadWaitFunc, then runs Setup. Setup calls base.Setup and fills m_NoteRoot,
 * m_NoteAnim, m_2DCamera and m_NoteList through CommonSetup. Update, LateUpdate, Pause, the
 * recovery methods and NoteCount all read m_NoteList, so they need Setup to have run. Every note's
 * Update shares m_MarkerChangeCount by reference.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ノード関連全般モードベース
/// </summary>
public class CModeBase
{
	/// <summary>
	/// 設定構造体
	/// </summary>
	public struct stSetupParam
	{
		public GameObject m_NoteRoot;
		public GameObject m_EndNoteRoot;
		public GameObject m_StatNoteRoot;
		public bool m_bAutoPlay;
		public CMusicJudge m_Judge;
		public Camera m_2DCamera;
		public CMusicSoundManager m_SoundMgr;
		public CMusicCalcManager m_CalcMgr;
		public MonoBehaviour m_MonoObj;
		/// <summary>
		/// Chart bytes for CommonSetup; a derived mode fills this with its loaded text asset first.
		/// </summary>
		public TextAsset m_Text;
	}

	/// <summary>
	/// ロードハンドルインデックス
	/// </summary>
	private enum eNOTE_HANDLE
	{
		/// <summary>
		/// Slots in m_NoteHandle that CommonSetup picks by note type: 0 tap, 1 flick, 2 hold, 3
		/// slide. Slide notes also take the slide-middle prefab from slot 4.
		/// </summary>
		eOBJ_TAP = 0,
		eOBJ_FLICK,
		eOBJ_HOLD,
		eOBJ_SLIDE,
		eOBJ_SLIDE_MIDDLE,
		eOBJ_MAX,
	};

	/// <summary>
	/// マーカー変更管理
	/// </summary>
	private int m_MarkerChangeCount = 1;

	/// <summary>
	/// 色インデックス変換
	/// </summary>
	private int[] markerchange = new int[] { 1, 2, 0, };

	/// <summary>
	/// ステートハッシュ変換
	/// </summary>
	private string[] namehashlist = new string[]
	{
		"Base Layer.TapIn",
		"Base Layer.TapOver",
		"Base Layer.HoldIn",
		"Base Layer.HoldOver",
		"Base Layer.HoldPressIn",
		"Base Layer.HoldPress",
		"Base Layer.FlickIn",
		"Base Layer.FlickOver",
		"Base Layer.SlideIn",
		"Base Layer.SlidePressIn",
		"Base Layer.SlidePress",
		"Base Layer.Just",
		"Base Layer.TapJust",
		"Base Layer.TapGreat",
		"Base Layer.TapGood",
		"Base Layer.TapMiss",
		"Base Layer.FlickGreat",
		"Base Layer.FlickGood",
		"Base Layer.FlickMiss",
		"Base Layer.HoldGreat",
		"Base Layer.HoldGood",
		"Base Layer.HoldMiss",
		"Base Layer.SlideGreat",
		"Base Layer.SlideGood",
		"Base Layer.SlideMiss",
		"Base Layer.Out",
		"Judge Layer.JudgeNone",
		"Judge Layer.Judge",
		"Judge Layer.JudgeMiss",
		"Base Layer.CircleIn",
		"Base Layer.CircleOut",
		"Base Layer.CircleEnd",
	};

	/// <summary>
	/// 2Dカメラ
	/// </summary>
	protected Camera m_2DCamera;

	/// <summary>
	/// ノードルート
	/// </summary>
	protected GameObject m_NoteRoot;

	/// <summary>
	/// ノードアニメーション
	/// </summary>
	protected Animator m_NoteAnim;

	/// <summary>
	/// ゲーム中曲ノード解析クラス
	/// </summary>
	protected CMusicNoteDataAnalayze m_NoteAnalyze = new CMusicNoteDataAnalayze();

	/// <summary>
	/// ノードリスト
	/// </summary>
	protected CNoteButtonBase[] m_NoteList;

	/// <summary>
	/// ポーズ中か
	/// </summary>
	protected bool m_bPause;

	/// <summary>
	/// 遅延セットアップ済みか
	/// </summary>
	protected bool m_bLateSetup;

	/// <summary>
	/// 音楽再生本体
	/// </summary>
	private CMusicMainReboot m_MusicMain;

	/// <summary>
	/// ロードファイルハンドル
	/// </summary>
	private int[] m_NoteHandle = new int[5];

	/// <summary>
	/// リリース。
	/// </summary>
	public virtual void Release()
	{
	}
	
	/// <summary>
	/// ロード関数
	/// </summary>
	public virtual void LoadFunc(bool a_bSetting, bool a_bRecovery, CMstMusicNote.CMstMusicNoteData a_NoteData)
	{
		CResourceManager instance = CMonoSingleton<CResourceManager>.Instance;
		// Queues resource IDs 1 to 5 in eNOTE_HANDLE order, and CommonSetup later fetches the
		// prefabs by those same indices.
		this.m_NoteHandle[0] = instance.Load(7u, 1);
		this.m_NoteHandle[1] = instance.Load(7u, 2);
		this.m_NoteHandle[2] = instance.Load(7u, 3);
		this.m_NoteHandle[3] = instance.Load(7u, 4);
		this.m_NoteHandle[4] = instance.Load(7u, 5);
	}

	/// <summary>
	/// ロード待ち。
	/// </summary>
	public virtual bool LoadWaitFunc()
	{
		// Reports ready at once. Derived modes override this to poll their own handles.
		return true;
	}

	/// <summary>
	/// セットアップ。
	/// </summary>
	public virtual void Setup(CModeBase.stSetupParam a_param)
	{
		// a_param.m_MonoObj must be a CMusicMainReboot or the cast throws. AutoPlay sends press
		// and release events to this object.
		this.m_MusicMain = (CMusicMainReboot)a_param.m_MonoObj;
	}

	/// <summary>
	/// 計算開始
	/// </summary>
	public virtual void CalcStart(float a_time)
	{
	}

	/// <summary>
	/// 更新。
	/// </summary>
	public virtual void Update(int a_NowFrame, int a_OffsetFrame, bool a_bAutoPlay)
	{
		// Each note gets the current frame and the shared marker counter by reference, so a note
		// can change the value the following notes see in the same frame. Autoplay input is sent
		// only after all notes have updated.
		for (int i = 0; i < this.m_NoteList.Length; i++)
		{
			this.m_NoteList[i].Update(a_NowFrame, ref this.m_MarkerChangeCount);
		}
		if (a_bAutoPlay)
		{
			this.AutoPlay(a_NowFrame, a_OffsetFrame);
		}
	}
	
	/// <summary>
	/// 後更新。
	/// </summary>
	public void LateUpdate()
	{
		// LateSetup runs once on every note at the first unpaused LateUpdate, and m_bLateSetup
		// stops it from repeating. While paused nothing runs, including that first setup.
		if (!this.m_bPause)
		{
			if (!this.m_bLateSetup)
			{
				for (int i = 0; i < this.m_NoteList.Length; i++)
				{
					this.m_NoteList[i].LateSetup();
				}
				this.m_bLateSetup = true;
			}
			for (int j = 0; j < this.m_NoteList.Length; j++)
			{
				this.m_NoteList[j].LateUpdate();
			}
		}
	}
	
	/// <summary>
	/// ポーズ。
	/// </summary>
	public virtual void Pause(bool a_bPause)
	{
		this.m_bPause = a_bPause;
		// Speed 0 freezes the note-root animator and 1 resumes it. The same flag is then passed to
		// every note.
		if (this.m_bPause)
		{
			this.m_NoteAnim.speed = 0f;
		}
		else
		{
			this.m_NoteAnim.speed = 1f;
		}
		for (int i = 0; i < this.m_NoteList.Length; i++)
		{
			this.m_NoteList[i].Pause(this.m_bPause);
		}
	}
	
	/// <summary>
	/// 復帰前状態保存
	/// </summary>
	public virtual void RecoverySave()
	{
		// Rebuilds note_anim_data from empty. Each note adds two entries, first its main animator
		// and then its circle animator. Both are keyed by the note object's name and told apart by
		// bCircle, so 3 notes give 6 entries.
		CMusicParameter data = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);
		if (data.note_anim_data == null)
		{
			data.note_anim_data = new List<CNoteAnimParameter>();
		}
		else
		{
			data.note_anim_data.Clear();
		}
		for (int i = 0; i < this.m_NoteList.Length; i++)
		{
			CNoteAnimParameter cNoteAnimParameter = this.SaveAnimation(this.m_NoteList[i].m_RootObj.name, this.m_NoteList[i].m_Anim);
			cNoteAnimParameter.bCircle = false;
			data.note_anim_data.Add(cNoteAnimParameter);
			CNoteAnimParameter cNoteAnimParameter2 = this.SaveAnimation(this.m_NoteList[i].m_RootObj.name, this.m_NoteList[i].m_CirCleAnim);
			cNoteAnimParameter2.bCircle = true;
			data.note_anim_data.Add(cNoteAnimParameter2);
		}
	}
	
	/// <summary>
	/// 復帰前状態読み込み
	/// </summary>
	public virtual void RecoveryLoad()
	{
		// Converts the saved time into a frame so it can be compared with each note's start and
		// end just frames.
		CMusicParameter data = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);
		int nowFrame = CDefine.ChangeFrame(data.m_time);
		if (data.note_anim_data != null)
		{
			// Each saved entry is matched to a note by object name. The search does not stop
			// early, so if names repeat the last match is used. An unmatched name is only logged.
			for (int i = 0; i < data.note_anim_data.Count; i++)
			{
				CNoteAnimParameter cNoteAnimParameter = data.note_anim_data[i];
				CNoteButtonBase cNoteButtonBase = null;
				for (int j = 0; j < this.m_NoteList.Length; j++)
				{
					if (cNoteAnimParameter.name == this.m_NoteList[j].m_RootObj.name)
					{
						cNoteButtonBase = this.m_NoteList[j];
					}
				}
				if (cNoteButtonBase == null)
				{
					Debug.LogError("Not Hit Note Name!!:" + cNoteAnimParameter.name);
				}
				else if (cNoteAnimParameter.layer.Count == 0 && nowFrame <= cNoteButtonBase.m_NoteData.m_StartJustFrame)
				{
					// Hides a note whose entry has no saved layers and whose start just frame has
					// not yet passed.
					cNoteButtonBase.m_RootObj.SetActive(false);
				}
				else if (nowFrame >= cNoteButtonBase.m_NoteData.m_EndJustFrame)
				{
					// A note at or past its end just frame is finished here. The saved input
					// records with its id show whether it was judged: type 0 needs one record, and
					// other types need two, or one whose touch flag is false. If it was not
					// judged, a miss is judged now. Then every child of the root is hidden, both
					// animators are stopped or hidden, the end hook runs and m_End is set.
					bool flag = false;
					List<CNoteParameter> list = data.m_SendParameter.input_data.FindAll((CNoteParameter item) => item.note_id == cNoteButtonBase.m_NoteData.m_Id);
					if (cNoteButtonBase.m_NoteData.m_type == 0)
					{
						if (list.Count >= 1)
						{
							flag = true;
						}
					}
					else
					{
						if (list.Count >= 2)
						{
							flag = true;
						}
						if (list.Count == 1 && !list[0].touch)
						{
							flag = true;
						}
					}
					if (!flag)
					{
						Debug.LogWarning(string.Concat(new object[]
						{
							"Over Note!! Time.time:",
							Time.time,
							" note_id:",
							cNoteButtonBase.m_NoteData.m_Id,
							" process:",
							flag
						}));
						cNoteButtonBase.OnMissJudge(cNoteButtonBase, false);
					}
					foreach (Transform transform in cNoteButtonBase.m_RootObj.transform)
					{
						transform.gameObject.SetActive(false);
					}
					cNoteButtonBase.m_Anim.enabled = false;
					cNoteButtonBase.m_CirCleAnim.gameObject.SetActive(false);
					this.RecoveryEndNoteFunc(cNoteButtonBase);
					cNoteButtonBase.m_End = true;
				}
				else
				{
					// Otherwise each saved layer is replayed. The layer prefix is stripped from
					// the state name and that state is played on layer k at its saved normalized
					// time. Only the circle animator gets its saved speed back.
					string statename = string.Empty;
					float num2 = 0f;
					for (int k = 0; k < cNoteAnimParameter.layer.Count; k++)
					{
						CNoteAnimParameter.LayerData layerData = cNoteAnimParameter.layer[k];
						num2 = layerData.length;
						if (cNoteAnimParameter.bCircle)
						{
							statename = layerData.statename;
							statename = statename.Replace("Base Layer.", string.Empty);
							cNoteButtonBase.m_CirCleAnim.Play(statename, k, num2);
							cNoteButtonBase.m_CirCleAnim.speed = layerData.speed;
						}
						else
						{
							statename = layerData.statename;
							statename = statename.Replace("Judge Layer.", string.Empty);
							statename = statename.Replace("Base Layer.", string.Empty);
							cNoteButtonBase.m_Anim.Play(statename, k, num2);
						}
						// Layer 1 holds the judge state. Restoring Judge or JudgeMiss also sets
						// the matching animator bools so later transitions follow on. For
						// JudgeMiss the main animator gets Miss and the circle animator gets
						// Judge.
						if (k == 1)
						{
							if (statename == "Judge")
							{
								cNoteButtonBase.m_Anim.SetBool("Judge", true);
								cNoteButtonBase.m_CirCleAnim.SetBool("Judge", true);
							}
							if (statename == "JudgeMiss")
							{
								cNoteButtonBase.m_Anim.SetBool("Miss", true);
								cNoteButtonBase.m_CirCleAnim.SetBool("Judge", true);
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// 復帰後最終ノードの処理。
	/// </summary>
	protected virtual void RecoveryEndNoteFunc(CNoteButtonBase a_Button)
	{
	}
	
	/// <summary>
	/// アニメーション時間を指定時間まで進める
	/// </summary>
	public virtual void SkipMotionTime(float a_time)
	{
	}
	
	/// <summary>
	/// ノードボタンを名前から検索して返す
	/// </summary>
	/// <param name="a_Name">ノード名</param>
	public CNoteButtonBase GetButton(string a_Name)
	{
		// Linear search by object name that returns the first match, or null when no note has that
		// name.
		for (int i = 0; i < this.m_NoteList.Length; i++)
		{
			if (this.m_NoteList[i].m_RootObj.name == a_Name)
			{
				return this.m_NoteList[i];
			}
		}
		return null;
	}
	
	/// <summary>
	/// 共通ノードセットアップ、パネルの深度を変更する
	/// </summary>
	protected CNoteButtonBase[] CommonSetup(CModeBase.stSetupParam a_param)
	{
		CResourceManager instance = CMonoSingleton<CResourceManager>.Instance;
		
		// Parses the chart bytes. The header's note count sizes both arrays, so a count of zero
		// returns an empty array.
		this.m_NoteAnalyze.LoadData(a_param.m_Text.bytes);
		int noteNum = this.m_NoteAnalyze.m_Header.m_NoteNum;
		CMusicNoteData[] array = new CMusicNoteData[noteNum];
		CNoteButtonBase[] array2 = new CNoteButtonBase[noteNum];
		
		for (int i = 0; i < noteNum; i++)
		{
			array[i] = new CMusicNoteData();
			this.m_NoteAnalyze.SetNoteData(ref array[i], i);
		}
		
		// Notes are built from the last index down, but each is stored at its own index, so the
		// returned array keeps chart order.
		for (int j = noteNum - 1; j >= 0; j--)
		{
			// Finds the index of the largest m_NoteValue entry and maps it through markerchange.
			// Ties keep the earlier index, and 0 is used when no value is positive. Example:
			// values {0, 5, 3} pick index 1, which maps to colour 2.
			int num2 = 0;
			int num3 = 0;
			for (int k = 0; k < array[j].m_NoteValue.Length; k++)
			{
				if (num3 < array[j].m_NoteValue[k])
				{
					num2 = k;
					num3 = array[j].m_NoteValue[k];
				}
			}
			num2 = this.markerchange[num2];
			GameObject gameObject = null;
			CNoteButtonBase cNoteButtonBase = null;
			// Each branch instantiates the prefab held at the slot for its type and runs the
			// shared Setup before the type-specific setup with the chosen colour.
			if (array[j].m_type == 0)
			{
				GameObject original = instance.GetData(this.m_NoteHandle[0]) as GameObject;
				gameObject = UnityEngine.Object.Instantiate(original) as GameObject;
				CNoteTap cNoteTap = new CNoteTap();
				cNoteTap.Setup(gameObject, a_param.m_Judge, a_param.m_SoundMgr, a_param.m_CalcMgr);
				cNoteTap.SetupTapNote(num2, array[j], a_param.m_MonoObj);
				cNoteButtonBase = cNoteTap;
			}
			else if (array[j].m_type == 1)
			{
				GameObject original2 = instance.GetData(this.m_NoteHandle[1]) as GameObject;
				gameObject = (UnityEngine.Object.Instantiate(original2) as GameObject);
				CNoteFlick cNoteFlick = new CNoteFlick();
				cNoteFlick.Setup(gameObject, a_param.m_Judge, a_param.m_SoundMgr, a_param.m_CalcMgr);
				cNoteFlick.SetupFlickNote(num2, array[j], a_param.m_MonoObj);
				cNoteButtonBase = cNoteFlick;
			}
			else if (array[j].m_type == 2)
			{
				GameObject original3 = instance.GetData(this.m_NoteHandle[2]) as GameObject;
				gameObject = (UnityEngine.Object.Instantiate(original3) as GameObject);
				CNoteHold cNoteHold = new CNoteHold();
				cNoteHold.Setup(gameObject, a_param.m_Judge, a_param.m_SoundMgr, a_param.m_CalcMgr);
				cNoteHold.SetupHoldNote(num2, array[j], a_param.m_MonoObj);
				cNoteButtonBase = cNoteHold;
			}
			else if (array[j].m_type == 3)
			{
				GameObject original4 = instance.GetData(this.m_NoteHandle[3]) as GameObject;
				GameObject original5 = instance.GetData(this.m_NoteHandle[4]) as GameObject;
				gameObject = (UnityEngine.Object.Instantiate(original4) as GameObject);
				CNoteSlide cNoteSlide = new CNoteSlide();
				cNoteSlide.Setup(gameObject, a_param.m_Judge, a_param.m_SoundMgr, a_param.m_CalcMgr);
				// The slide-middle prefab is passed as loaded, not instantiated here.
				cNoteSlide.SetupSlideNote(original5, num2, array[j], a_param.m_MonoObj);
				cNoteButtonBase = cNoteSlide;
			}
			
			cNoteButtonBase.m_2DCamera = this.m_2DCamera;
			gameObject.name = array[j].m_NoteName;
			// Parents each note object under the note root and resets its local position, rotation
			// and scale to identity.
			gameObject.transform.parent = a_param.m_NoteRoot.transform;
			gameObject.transform.localPosition = Vector3.zero;
			gameObject.transform.localRotation = Quaternion.identity;
			gameObject.transform.localScale = Vector3.one;
			
			cNoteButtonBase.AutoPlay = a_param.m_bAutoPlay;
			
			array2[j] = cNoteButtonBase;
		}
		// Walks the notes from last to first. Every child other than JudgeObj must carry a UIPanel
		// and gets the next depth, starting at 1. All JudgeObj panels are collected and numbered
		// afterwards, so they get higher depths than every note panel. Example: two notes with one
		// plain child and one JudgeObj each give plain panels 1 and 2 and judge panels 3 and 4.
		int num4 = 1;
		List<UIPanel> list = new List<UIPanel>();
		for (int l = array2.Length - 1; l >= 0; l--)
		{
			for (int m = 0; m < array2[l].m_RootObj.gameObject.transform.childCount; m++)
			{
				Transform child = array2[l].m_RootObj.gameObject.transform.GetChild(m);
				UIPanel component = child.gameObject.GetComponent<UIPanel>();
				if (child.name == "JudgeObj")
				{
					list.Add(component);
				}
				else
				{
					component.depth = num4;
					num4++;
				}
			}
		}
		for (int n = 0; n < list.Count; n++)
		{
			UIPanel uIPanel = list[n];
			uIPanel.depth = num4;
			num4++;
		}
		return array2;
	}
	
	/// <summary>
	/// オートプレイ。
	/// </summary>
	protected void AutoPlay(int a_NowFrame, int a_OffsetFrame)
	{
		// Simulates input for every active, unfinished note. When the frame reaches the start just
		// frame plus the offset and the user's tap timing, a press is sent. A flick note is also
		// flagged with SetDebug and released at once. When the frame reaches the end just frame
		// plus the same shift, a release is sent. Example: start 100, offset 5 and timing -2 press
		// from frame 103 on.
		int num = a_NowFrame;
		foreach (CNoteButtonBase cNoteButtonBase in this.m_NoteList)
		{
			if (cNoteButtonBase.m_RootObj.activeSelf)
			{
				if (!cNoteButtonBase.m_End)
				{
					CUserParameter data = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
					int num2 = cNoteButtonBase.m_NoteData.m_StartJustFrame + a_OffsetFrame + data.tapTiming;
					if (num2 <= num)
					{
						if (cNoteButtonBase.m_NoteData.m_type == 1)
						{
							CNoteFlick cNoteFlick = (CNoteFlick)cNoteButtonBase;
							cNoteFlick.SetDebug();
						}
						this.m_MusicMain.OnPress(cNoteButtonBase.m_RootObj);
						if (cNoteButtonBase.m_NoteData.m_type == 1)
						{
							this.m_MusicMain.OnRelease(cNoteButtonBase.m_RootObj);
						}
					}
					int num3 = cNoteButtonBase.m_NoteData.m_EndJustFrame + a_OffsetFrame + data.tapTiming;
					if (num3 <= num)
					{
						this.m_MusicMain.OnRelease(cNoteButtonBase.m_RootObj);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// 譜面データ確認
	/// </summary>
	public void CheckNoteData()
	{
		// Counts the input records a complete play should hold: one per type 0 note and two per
		// type 1, 2 or 3 note. Notes are checked one by one only when fewer records were stored.
		CMusicParameter data = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);
		CMusicParameter data2 = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);
		int num = 0;
		for (int i = 0; i < this.m_NoteList.Length; i++)
		{
			switch (this.m_NoteList[i].m_NoteData.m_type)
			{
			case 0:
				num++;
				break;
			case 1:
			case 2:
			case 3:
				num += 2;
				break;
			}
		}
		if (data.m_SendParameter.input_data.Count < num)
		{
			int num2 = 0;
			for (int j = 0; j < this.m_NoteList.Length; j++)
			{
				CNoteButtonBase note_button = this.m_NoteList[j];
				bool flag = false;
				int num3 = 0;
				// Records are matched by note object name. A note counts as handled when it is
				// type 0 with at least one record, or another type with two records, or with one
				// record whose touch is false. A single touched record instead fixes the insert
				// position just after that record.
				List<CNoteParameter> list = data.m_SendParameter.input_data.FindAll((CNoteParameter i) => i.name == note_button.m_RootObj.name);
				if (note_button.m_NoteData.m_type == num2)
				{
					if (list.Count >= 1)
					{
						flag = true;
					}
				}
				else if (list.Count >= 2)
				{
					flag = true;
				}
				else if (list.Count == 1)
				{
					if (!list[0].touch)
					{
						flag = true;
					}
					else
					{
						num3 = data.m_SendParameter.input_data.IndexOf(list[0]) + 1;
					}
				}
				if (!flag)
				{
					Debug.LogWarning("Invied Note Data! name:" + note_button.m_RootObj.name);
					// An unhandled note gets a miss record built at its first release frame. The
					// record is inserted at the position found above, or else before the first
					// record whose frame is at or after that release frame. If no such record
					// exists, only a warning is logged.
					int miss_frame = note_button.m_NoteData.m_ReleaseFrameList[0, 0];
					if (num3 == 0)
					{
						num3 = data.m_SendParameter.input_data.FindIndex((CNoteParameter i) => (long)((ulong)i.frame) >= miss_frame);
					}
					if (num3 == -1)
					{
						Debug.LogWarning("Not Hit Target:" + note_button.m_NoteData.m_NoteName);
					}
					else
					{
						CNoteParameter item = note_button.MakeNoteData(miss_frame, false, true);
						data2.m_SendParameter.input_data.Insert(num3, item);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// ノードアニメーション状態を保存
	/// </summary>
	protected CNoteAnimParameter SaveAnimation(string a_name, Animator a_anim)
	{
		// Stores one LayerData per animator layer: its full-path hash, its normalized time and the
		// animator's speed. statename is filled only when the hash matches an entry of
		// namehashlist; otherwise it stays empty, and RecoveryLoad plays it back by that name.
		CNoteAnimParameter cNoteAnimParameter = new CNoteAnimParameter();
		if (cNoteAnimParameter.layer == null)
		{
			cNoteAnimParameter.layer = new List<CNoteAnimParameter.LayerData>();
		}
		else
		{
			cNoteAnimParameter.layer.Clear();
		}
		cNoteAnimParameter.name = a_name;
		for (int i = 0; i < a_anim.layerCount; i++)
		{
			CNoteAnimParameter.LayerData layerData = new CNoteAnimParameter.LayerData();
			AnimatorStateInfo currentAnimatorStateInfo = a_anim.GetCurrentAnimatorStateInfo(i);
			layerData.statehash = currentAnimatorStateInfo.fullPathHash;
			layerData.statename = string.Empty;
			for (int j = 0; j < this.namehashlist.Length; j++)
			{
				if (Animator.StringToHash(this.namehashlist[j]) == layerData.statehash)
				{
					layerData.statename = this.namehashlist[j];
				}
			}
			layerData.length = currentAnimatorStateInfo.normalizedTime;
			layerData.speed = a_anim.speed;
			cNoteAnimParameter.layer.Add(layerData);
		}
		return cNoteAnimParameter;
	}
	
	/// <summary>
	/// ノード数を返す
	/// </summary>
	public int NoteCount
	{
		get
		{
			// Reads m_NoteList, so this needs Setup to have run.
			return this.m_NoteList.Length;
		}
	}
	
	/// <summary>
	/// エンドアイコンの数を返却する
	/// </summary>
	public virtual int EndIconCount
	{
		get
		{
			// The base mode reports no end icons; CSSMode overrides this with its animator's
			// count.
			return 0;
		}
	}
}
