/*
 * Defines two note kinds built on CNoteButtonBase. The slide note is pressed, dragged past middle
 * markers and released; the tap note is judged on one press. Each setup method finds child objects
 * and registers handlers on the note's UIEventTrigger: OnPress for both, plus OnRelease and OnOut
 * for slides. It also fills the note data with the judge sprite and Animators. A result is sent to
 * the calculation manager through AddJudgeList, and then the collider is disabled and m_bCalcEnd
 * blocks any further handling. PrevGoodOver reports a miss for a note whose Animator shows no
 * judgement yet.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CNoteSlide : CNoteButtonBase
{
	//=====================================================================
	//	定義
	//=====================================================================
	//Marker
	private const int kFOLLOW_OBJ_NUM = 5;

	//初期位置をセットするので、オブジェクトの数と同じにしておいてください
	private const int kDEF_FOLLOW_POS_NUM = 3;

	/// <summary>
	/// This is the radius in screen pixels within which the dragged point starts a middle marker's
	/// animation in OnUpdate.
	/// </summary>
	private const float kMID_HIT_CIR_R = 60;

	//=====================================================================
	//	UIHandle
	//=====================================================================
	public GameObject m_JudegObj;

	public GameObject m_MoveObj;

	public GameObject m_HitObj;

	/// <summary>
	/// -1 means no slide sound handle is held; every stop path sets it back to -1.
	/// </summary>
	private int m_SeHandle = -1;

	/// <summary>
	/// This is the length of the position history in m_FollowData. LateSetup sets it to at least
	/// kDEF_FOLLOW_POS_NUM, and it stays 0 before that, which turns off trailing in LateUpdate.
	/// </summary>
	private int m_FollowNum = 0;

	private stFOLLOW_DATA[] m_FollowData;

	private GameObject[] m_FollowObj = new GameObject[kFOLLOW_OBJ_NUM];

	//非表示オブジェクト　初期設定時にセットする
	private GameObject m_StartObj;
	private GameObject m_EndObj;

	private float m_Distance;
	private float m_MiddleSpeed;

	//可視オブジェクト
	private List<Animator> m_MiddleObjAnim = new List<Animator>();

	public void SetupSlideNote(UnityEngine.Object a_MiddleObj, int a_texIndex, CMusicNoteData a_data, MonoBehaviour a_MonoObj)
	{
		string[] l_followname_list = new string[]
		{
			"MoveObj",
			"MoveObj2",
			"MoveObj3",
			"MoveObj4",
			"MoveObj5",
		};

		string[] l_end_name_list = new string[]
		{
			"tex_10gmain_10nml_noteB_02",
			"tex_10gmain_11nml_noteG_02",
			"tex_10gmain_12nml_noteR_02",
		};

		//初期設定
		m_JudegObj = m_RootObj.FindDeep("JudgeObj", true);
		m_MoveObj = m_RootObj.FindDeep("MoveObj", true);
		m_HitObj = m_RootObj.FindDeep("JudgeEffObj", true);
		m_StartObj = m_RootObj.FindDeep("BackIcon", true);
		m_EndObj = m_RootObj.FindDeep("EndIcon", true);

		for (int i = 0; i < l_followname_list.Length; i++)
		{
			m_FollowObj[i] = m_RootObj.FindDeep(l_followname_list[i], true);
		}

		// One middle marker is cloned for each name in the slide list, and their order is the path
		// that LateSetup measures.
		if (a_data.m_SlideNameList.Count != 0)
		{
			GameObject l_parent = m_RootObj.FindDeep("MiddleObj", true).gameObject;
			for (int i = 0; i < a_data.m_SlideNameList.Count; i++)
			{
				GameObject l_new = GameObject.Instantiate(a_MiddleObj) as GameObject;
				l_new.transform.parent = l_parent.transform;
				l_new.transform.localPosition = Vector3.zero;
				l_new.transform.localRotation = Quaternion.identity;
				l_new.transform.localScale = Vector3.one;
				l_new.name = a_data.m_SlideNameList[i];

				m_MiddleObjAnim.Add(l_new.GetComponent<Animator>());
			}
		}

		UISprite l_end_sprite = m_EndObj.GetComponent<UISprite>();
		// a_texIndex selects the end icon sprite and must be 0, 1 or 2.
		l_end_sprite.spriteName = l_end_name_list[a_texIndex];

		CNoteSlide l_select = this;

		UIEventTrigger l_trigger_move = m_RootObj.GetComponentInChildren<UIEventTrigger>();
		EventDelegate l_del_move = new EventDelegate();

		l_del_move.target = a_MonoObj;
		l_del_move.methodName = "OnPress";
		l_trigger_move.onPress.Add(l_del_move);
		// Each handler gets the note root object as its only argument.
		l_del_move.parameters[0].obj = l_select.m_RootObj;

		l_del_move = new EventDelegate();
		l_del_move.target = a_MonoObj;
		l_del_move.methodName = "OnRelease";
		l_trigger_move.onRelease.Add(l_del_move);
		l_del_move.parameters[0].obj = l_select.m_RootObj;

		l_del_move = new EventDelegate();
		l_del_move.target = a_MonoObj;
		l_del_move.methodName = "OnOut";
		l_trigger_move.onDragOut.Add(l_del_move);
		l_del_move.parameters[0].obj = l_select.m_RootObj;

		//Judgeのゲームオブジェクトはprefabに付けていて、どのゲームオブジェクトにもアタッチして呼び出しが出来ない為、collaoderから検索し取得するために追加
		a_data.m_JudgeSprite = m_RootObj.FindDeep("Judge", true).GetComponent<UISprite>();
		a_data.m_Animator = m_Anim;
		a_data.m_CirCleAnimator = m_CirCleAnim;
		a_data.m_PressData.m_PressIndex = -1;	//スライド押しは無し

		l_select.m_NoteData = a_data;

		m_MarkerIndex = a_texIndex;

		//スライド押しは拾ったが、専用の音が指定なしなのでtag値にスライドを指定して対応
		m_NoteTypeIndex = CMonoSingleton<CTableManager>.Instance.m_MstInputKind.GetKindData("スライド").id;
	}

	public override void LateSetup()
	{
		// Adds up screen-space distances from the start, through each middle marker in order, to
		// the end. With no markers it is just start to end.
		m_Distance = 0.0f;

		Vector3 l_old_pos = m_2DCamera.WorldToScreenPoint(m_StartObj.transform.position);
		Vector3 l_new_pos = m_2DCamera.WorldToScreenPoint(m_EndObj.transform.position);

		if (m_MiddleObjAnim.Count > 0)
		{
			l_new_pos = m_2DCamera.WorldToScreenPoint(m_MiddleObjAnim[0].gameObject.transform.position);
			m_Distance += Vector3.Distance(l_old_pos, l_new_pos);

			for (int i = 0; i < m_MiddleObjAnim.Count - 1; i++)
			{
				l_old_pos = m_2DCamera.WorldToScreenPoint(m_MiddleObjAnim[i].gameObject.transform.position);
				l_new_pos = m_2DCamera.WorldToScreenPoint(m_MiddleObjAnim[i + 1].gameObject.transform.position);

				m_Distance += Vector3.Distance(l_old_pos, l_new_pos);
			}

			l_old_pos = m_2DCamera.WorldToScreenPoint(m_MiddleObjAnim[m_MiddleObjAnim.Count - 1].gameObject.transform.position);
			l_new_pos = m_2DCamera.WorldToScreenPoint(m_EndObj.transform.position);
		}

		m_Distance += Vector3.Distance(l_old_pos, l_new_pos);

		// Example: a 360-pixel path over 60 frames moves 6 pixels a frame. The timing is 13.333333
		// / 6 ≈ 2.22, so 3 × 2.22 ≈ 6.67 truncates to 6 history entries, and markers animate at
		// speed 6 / 10 = 0.6.
		int l_move_frame = m_NoteData.m_EndJustFrame - m_NoteData.m_StartJustFrame;
		float l_move_now_distance = m_Distance / l_move_frame;

		float l_app_frame = 13.333333f;
		float l_my_timing = l_app_frame / l_move_now_distance;

		float l_foloow_time = 3 * l_my_timing;

		m_FollowNum = (int)(l_foloow_time);
		// Faster slides give shorter histories, and this floor keeps at least kDEF_FOLLOW_POS_NUM
		// entries.
		if (m_FollowNum <= kDEF_FOLLOW_POS_NUM)
		{
			m_FollowNum = kDEF_FOLLOW_POS_NUM;
		}

		float l_one_area_app_frame = 10;

		m_MiddleSpeed = l_move_now_distance / l_one_area_app_frame;

		Debug.LogWarning(m_RootObj.name + " speed:" + m_MiddleSpeed + " timing:" + l_my_timing + " target_timinig:" + l_move_now_distance + " one_timing:" + l_one_area_app_frame);

		//初期化
		m_FollowData = new stFOLLOW_DATA[m_FollowNum];

		for (int i = 0; i < m_FollowNum; i++)
		{
			// Every history entry starts at the first follow object's position, so the trailing
			// objects begin stacked on it.
			m_FollowData[i] = new stFOLLOW_DATA(0, m_FollowObj[0].transform.localPosition);
		}
	}

	protected override void OnPause()
	{
		base.OnPause();

		//SE
		if (m_SeHandle != -1)
		{
			CMonoSingleton<CSoundManager>.Instance.Pause(CSoundManager.eSoundType.eST_SE, m_SeHandle, m_bPause);
		}
	}

	public void OnSlidePress(CNoteButtonBase a_Object)
	{
		if (m_bCalcEnd)
		{
			return;
		}

		// A note that is already pressed, judged or missed ignores further presses.
		if (m_Anim.GetBool("Press") || m_Anim.GetBool("Judge") || m_Anim.GetBool("Miss"))
		{
			return;
		}

		Debug.LogWarning("OnSlidePress " + m_RootObj.name);

		int l_frame = m_SoundManager.GetFrame();

		// Only the press timing is judged here and saved for OnSlideRelease; nothing is sent to
		// AddJudgeList yet.
		a_Object.m_NoteData.m_PressJudge = m_Judge.PressJudgeFrame(l_frame, a_Object);
		a_Object.m_Anim.SetBool("Press", true);

		// Starts the slide sound and keeps its handle, so release, drag-out, miss handling or
		// pause can stop or pause it.
		m_SeHandle = CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, (int)CSoundManager.eSourceBaseID.eSB_MUSIC, 39, true, 0, true, 0);

		m_Press = true;
		m_JudgeFrame = l_frame;

		this.SetJudgeParameter((int)CJudge.eResultType.eR_PERFECT);
	}

	public void OnSlideOut(CNoteButtonBase a_Object)
	{
		if (m_bCalcEnd)
		{
			return;
		}

		if (m_Anim.GetBool("Miss") || m_Anim.GetBool("Judge"))
		{
			return;
		}

		Debug.LogWarning("OnSlideOut " + m_RootObj.name);

		// Dragging off the note submits result 0 whatever the timing.
		int l_judge = 0;

		if (m_SeHandle != -1)
		{
			CMonoSingleton<CSoundManager>.Instance.Stop(CSoundManager.eSoundType.eST_SE, m_SeHandle);
			m_SeHandle = -1;
		}

		int l_frame = m_SoundManager.GetFrame();

		a_Object.m_JudgeResult = l_judge;
		a_Object.m_JudgeFrame = l_frame;
		a_Object.m_bSe = true;
		a_Object.m_Press = false;
		m_CalcMgr.AddJudgeList(a_Object);

		m_Collider.enabled = false;

		m_bCalcEnd = true;
	}

	public void OnSlideRelease(CNoteButtonBase a_Object)
	{
		if (m_bCalcEnd)
		{
			return;
		}

		if (m_Anim.GetBool("Miss") || m_Anim.GetBool("Judge"))
		{
			return;
		}

		Debug.LogWarning("OnSlideRelease " + m_RootObj.name);

		int l_judge;
		int l_frame = m_SoundManager.GetFrame();

		// A release at or after the end frame counts as perfect; an earlier release is judged by
		// ReleaseJudgeFrame.
		if (l_frame >= m_NoteData.m_EndJustFrame)
		{
			l_judge = (int)CJudge.eResultType.eR_PERFECT;
		}
		else
		{
			l_judge = m_Judge.ReleaseJudgeFrame(l_frame, a_Object);
		}


		int l_press_judge = a_Object.m_NoteData.m_PressJudge;
		int l_slide_judge = (int)CJudge.eResultType.eR_MISS;


		//実際には可変ではないが、将来的に変動しそうなので分けておく
		if (l_judge != (int)CJudge.eResultType.eR_MISS)
		{
			// A release that is not a miss scores the saved press judgement, so a perfect release
			// after a weaker press keeps the press result.
			l_slide_judge = l_press_judge;
		}

		if (m_SeHandle != -1)
		{
			CMonoSingleton<CSoundManager>.Instance.Stop(CSoundManager.eSoundType.eST_SE, m_SeHandle);
			m_SeHandle = -1;
		}

		a_Object.m_JudgeResult = l_slide_judge;
		a_Object.m_JudgeFrame = l_frame;
		a_Object.m_bSe = true;
		a_Object.m_Press = false;
		m_CalcMgr.AddJudgeList(a_Object);

		m_Collider.enabled = false;

		m_bCalcEnd = true;
	}

	protected override void OnUpdate()
	{
		if (m_bCalcEnd)
		{
			return;
		}

		int l_frame = m_SoundManager.GetFrame();

		//中間アニメ開始
		if (m_Anim.GetBool("Press"))
		{
			// While the note is held, each marker whose MiddleAnim is still off is checked against
			// the dragged point's screen position.
			for (int i = 0; i < m_MiddleObjAnim.Count; i++)
			{
				if (!m_MiddleObjAnim[i].GetBool("MiddleAnim"))
				{
					Vector3 l_slide_pos = m_2DCamera.WorldToScreenPoint(m_MoveObj.transform.position);
					Vector3 l_middle_pos = m_2DCamera.WorldToScreenPoint(m_MiddleObjAnim[i].gameObject.transform.position);

					double l_x_r = System.Math.Pow(l_slide_pos.x - l_middle_pos.x, 2);
					double l_y_r = System.Math.Pow(l_slide_pos.y - l_middle_pos.y, 2);
					// Compares squared distances, so no square root is needed. With a radius of
					// 60, an offset of 36 across and 48 up gives 1296 + 2304 = 3600, which lies on
					// the edge and counts as a hit.
					if ((l_x_r + l_y_r) <= System.Math.Pow(kMID_HIT_CIR_R, 2))
					{
						m_MiddleObjAnim[i].SetBool("MiddleAnim", true);
						m_MiddleObjAnim[i].speed = m_MiddleSpeed;
					}
				}
			}
		}

		//自動スライドチェックアウト
		if (m_Anim.GetBool("Press") &&
			!m_Anim.GetBool("Judge") &&
			m_NoteData.m_EndJustFrame < l_frame)
		{
			// A hold still down after the end frame is released here, which scores it with its
			// press judgement.
			OnSlideRelease(this);
			m_Collider.enabled = false;
			m_bCalcEnd = true;
		}
	}

	protected override void PrevGoodOver()
	{
		if (m_bCalcEnd)
		{
			return;
		}
		

		//押しが成功していない場合は失敗音で再生
		if (!m_Anim.GetBool("Press") &&
			!m_Anim.GetBool("Judge") &&
			!m_Anim.GetBool("Miss"))
		{
			OnMissJudge(this, true);
			m_Collider.enabled = false;
			m_bCalcEnd = true;
		}
	}

	public override void LateUpdate()
	{
		// m_RootObjを削除した場合
		if(!m_RootObj.activeSelf)
		{
			return;
		}

		if (m_NoteData == null)
		{
			return;
		}

		if (m_bPause)
		{
			return;
		}
	
		if (m_bCalcEnd)
		{
			return;
		}

		//成功しているアニメは上書きさせず終わらせる
		if (!m_Anim.GetBool("Judge") &&
			!m_Anim.GetBool("Miss"))
		{
			// The judge and hit effects follow the moving object until a result animation starts,
			// so the result stays where it appeared.
			m_JudegObj.transform.localPosition = m_MoveObj.transform.localPosition;
			m_HitObj.transform.localPosition = m_MoveObj.transform.localPosition;
		}

		//移動させていればおっかける
		if (m_FollowNum != 0)
		{
			//ずらす
			for (int j = m_FollowNum - 1; j > 0; j--)
			{
				// Shifts each entry back one slot per LateUpdate and puts the newest position in
				// slot 0. Slot m_FollowNum - 1 therefore holds the position from m_FollowNum - 1
				// updates ago.
				m_FollowData[j] = m_FollowData[j - 1];
			}

			//次の動作開始場所にいど
			m_FollowData[0].m_Frame = m_SoundManager.GetFrame();
			m_FollowData[0].m_Pos = m_FollowObj[0].transform.localPosition;

			//おっかけるー
			for (int l = kDEF_FOLLOW_POS_NUM; l >= 1; l--)
			{
				// The loop runs from the top down so objects 4, 3 and 2 each copy the old position
				// of the one before. Object 1 then takes the oldest history entry, and object 0 is
				// the source and never moved here.
				m_FollowObj[l + 1].transform.localPosition = m_FollowObj[l].transform.localPosition;
			}

			m_FollowObj[1].transform.localPosition = m_FollowData[m_FollowNum - 1].m_Pos;
		}
	}

	struct stFOLLOW_DATA
	{
		public stFOLLOW_DATA(int a_frm, Vector3 pos)
		{
			m_Frame = a_frm;
			m_Pos = pos;
		}

		public int m_Frame;		// フレーム
		public Vector3 m_Pos;
	}

	/// <summary>
	/// Stops any slide sound while a miss is being handled.
	/// </summary>
	protected override void PreMissJudge()
	{
		if (m_SeHandle != -1)
		{
			CMonoSingleton<CSoundManager>.Instance.Stop(CSoundManager.eSoundType.eST_SE, m_SeHandle);
			m_SeHandle = -1;
		}
	}
}

public class CNoteTap : CNoteButtonBase
{
	public void SetupTapNote(int a_texIndex, CMusicNoteData a_data, MonoBehaviour a_MonoObj)
	{
		//初期設定
		m_RootObj.transform.localPosition.Set(0.0f, 0.0f, 0.0f);

		CNoteTap l_select = this;

		UIEventTrigger l_trigger_move = m_RootObj.GetComponentInChildren<UIEventTrigger>();
		EventDelegate l_del_move = new EventDelegate();

		l_del_move.target = a_MonoObj;
		l_del_move.methodName = "OnPress";
		l_trigger_move.onPress.Add(l_del_move);
		l_del_move.parameters[0].obj = l_select.m_RootObj;

		//Judgeのゲームオブジェクトはprefabに付けていて、どのゲームオブジェクトにもアタッチして呼び出しが出来ない為、collaoderから検索し取得するために追加
		a_data.m_JudgeSprite = m_RootObj.FindDeep("Judge", true).GetComponent<UISprite>();
		a_data.m_Animator = m_Anim;
		a_data.m_CirCleAnimator = m_CirCleAnim;
		a_data.m_PressData.m_PressIndex = -1;	//タップ押しは無し

		l_select.m_NoteData = a_data;

		m_MarkerIndex = a_texIndex;

		m_NoteTypeIndex = CMonoSingleton<CTableManager>.Instance.m_MstInputKind.GetKindData("タップ").id;
	}

	public void OnTapPress(CNoteButtonBase a_Object)
	{
		if (m_bCalcEnd)
		{
			return;
		}

		if (m_Anim.GetBool("Miss") ||
			m_Anim.GetBool("Judge"))
		{
			return;
		}

		int l_frame = m_SoundManager.GetFrame();

		// A tap is judged and submitted in one step, and the press result goes straight to
		// AddJudgeList.
		int l_judge = m_Judge.PressJudgeFrame(l_frame, a_Object);

		a_Object.m_JudgeResult = l_judge;
		// タップしたフレームを保存する
		a_Object.m_JudgeFrame = l_frame;
		a_Object.m_bSe = true;
		a_Object.m_Press = true;
		m_CalcMgr.AddJudgeList(a_Object);

		SSMoveEnd();

		m_Collider.enabled = false;

		m_bCalcEnd = true;
	}

	/// <summary>
	/// Tap notes need no per-frame work.
	/// </summary>
	protected override void OnUpdate()
	{
	}

	protected override void PrevGoodOver()
	{
		if (m_bCalcEnd)
		{
			return;
		}

		//押しが成功していない場合は失敗音で再生
		if (!m_Anim.GetBool("Miss") &&
			!m_Anim.GetBool("Judge"))
		{
			// Unlike slides, taps have no press state, so only judged or missed notes escape the
			// miss.
			OnMissJudge(this, true);
			m_Collider.enabled = false;
			m_bCalcEnd = true;
		}
	}
};
