/*
 * Drives the on-screen movement of notes from start markers to end markers. Setup runs in order:
 * SetPlaceParameter builds the start and end positions and the start-to-end index table,
 * SetNoteParameter registers each note button, SetStartNote and SetEndNote spawn marker icons, and
 * CalcStart sorts notes by just frame and enables Update. Each frame, CalcNoteAnim scans from
 * m_AnimNoteStart. It launches notes whose lead-in has begun, with MoveFunc picking the end
 * position, and it ends moving notes whose just frame has passed. m_EndData records, per end
 * position, the notes currently heading there so later notes can avoid clashing. SaveSSNoteAnim
 * and LoadSSNoteAnim persist per-note flags and tween endpoints in list order.
 */
using UnityEngine;

public class CNoteAnimSS {
	public struct stPosData {
		public UnityEngine.Vector2 m_Pos;
		public System.Collections.Generic.List<int> m_GroupID;
		public int m_ID;
	}

	/// <summary>
	/// Indexed by zero-based end position. Each entry's m_GroupID lists the ids of start positions
	/// that have a child entry sharing this end's id.
	/// </summary>
	private CNoteAnimSS.stPosData[] m_EndPos;

	private CNoteAnimSS.stPosData[] m_StartPos;

	public struct stEndData {
		public int m_Index;
		public int m_NoteType;
		public int m_JustFrame;
		public int m_EndFrame;
	}

    private UISprite[] m_EndIcon;

	public struct stNoteData {
		public CNoteButtonBase m_button;
		public UnityEngine.GameObject m_Obj;
		public int m_JustFrme;
		public int m_InAnimFrame;
		public int m_EndJustFrame;
		public int m_GroupID;
		public int m_PatternID;
		public int m_Type;
		public int m_EndID;
		public CNoteAnimSS.stEndData m_EndData;
		public bool m_bEnd;
		public bool m_bMove;
		public CNoteTweenPosition m_TwPos;
	}

    private UISprite[] m_StartIcon;

	private System.Collections.Generic.List<CNoteAnimSS.stNoteData> m_NoteList = new System.Collections.Generic.List<CNoteAnimSS.stNoteData>();

	private float m_OffsetFrame;

	/// <summary>
	/// Per start position, the zero-based end indices it can send notes to, copied from
	/// child_index.
	/// </summary>
	private int[][] m_EndGroupIndex;

	/// <summary>
	/// Per start position, the end index chosen for its last launched note. Pattern 1 reuses it and
	/// pattern 2 avoids it; entries start at 0.
	/// </summary>
	private int[] m_PrevIndex;

	private bool m_bCalc;

	private bool m_bPause;

	private float m_NowTime;

	/// <summary>
	/// The index CalcNoteAnim starts scanning from. It only moves forward, to the latest ended note
	/// met during a scan.
	/// </summary>
	private int m_AnimNoteStart;

	/// <summary>
	/// Per end position, the records of notes sent there and not yet removed; NoteCommonErrorCheck
	/// reads these to detect clashes.
	/// </summary>
	private System.Collections.Generic.List<CNoteAnimSS.stEndData>[] m_EndData;

	public float OffsetFrame
	{
		set
		{
			this.m_OffsetFrame = value;
		}
	}

	/// <summary>
	/// Registers a note whose just frame is the integer mean of the first column of both press
	/// rows; for example, 100 and 105 give 102. The object is hidden until MoveFunc launches it.
	/// Notes must be registered before CalcStart sorts the list.
	/// </summary>
	public void SetNoteParameter(CMusicNoteDataAnalayze a_NoteAnalyzeData, CNoteButtonBase a_Obj)
	{
		CNoteAnimSS.stNoteData item = default(CNoteAnimSS.stNoteData);
		int num = (a_Obj.m_NoteData.m_PressFrameList[0, 0] + a_Obj.m_NoteData.m_PressFrameList[1, 0]) / 2;
		item.m_Obj = a_Obj.m_RootObj;
		item.m_button = a_Obj;
		item.m_JustFrme = num;
		item.m_EndJustFrame = a_Obj.m_NoteData.m_EndJustFrame;
		item.m_InAnimFrame = a_Obj.m_NoteData.m_InAnimFrame;
		item.m_GroupID = a_Obj.m_NoteData.m_GroupID;
		item.m_PatternID = a_Obj.m_NoteData.m_PatternID;
		item.m_EndID = a_Obj.m_NoteData.m_EndID;
		item.m_Type = a_Obj.m_NoteData.m_type;
		item.m_Obj.SetActive(false);
		item.m_bEnd = false;
		item.m_bMove = false;
		this.m_NoteList.Add(item);
	}

	public int GetEndIconNum()
	{
		return this.m_EndPos.Length;
	}

	/// <summary>
	/// note_pos and id hold the start entries first and the end entries after them, so end j reads
	/// index start_num + j. child_index values count from the start of the end block, which is why
	/// start_num is added before comparing ids. MoveFunc indexes every array built here, so this
	/// must run before any note launches.
	/// </summary>
	public void SetPlaceParameter(CMusicPlaceAnalyze a_PlaceAnalyzeData)
	{
		this.m_StartPos = new CNoteAnimSS.stPosData[a_PlaceAnalyzeData.m_Place.start_num];
		this.m_EndPos = new CNoteAnimSS.stPosData[a_PlaceAnalyzeData.m_Place.end_num];
		for (int i = 0; i < a_PlaceAnalyzeData.m_Place.start_num; i++)
		{
			this.m_StartPos[i].m_Pos.Set(a_PlaceAnalyzeData.m_Place.note_pos[i].x, a_PlaceAnalyzeData.m_Place.note_pos[i].y);
			this.m_StartPos[i].m_GroupID = new System.Collections.Generic.List<int>();
			this.m_StartPos[i].m_GroupID.Add(a_PlaceAnalyzeData.m_Place.id[i]);
			this.m_StartPos[i].m_ID = a_PlaceAnalyzeData.m_Place.id[i];
		}
		for (int j = 0; j < a_PlaceAnalyzeData.m_Place.end_num; j++)
		{
			int num = a_PlaceAnalyzeData.m_Place.start_num + j;
			this.m_EndPos[j].m_Pos.Set(a_PlaceAnalyzeData.m_Place.note_pos[num].x, a_PlaceAnalyzeData.m_Place.note_pos[num].y);
			this.m_EndPos[j].m_GroupID = new System.Collections.Generic.List<int>();
			for (int k = 0; k < a_PlaceAnalyzeData.m_Place.start_num; k++)
			{
				for (int l = 0; l < a_PlaceAnalyzeData.m_Place.child_index[k].Length; l++)
				{
					int num2 = a_PlaceAnalyzeData.m_Place.child_index[k][l] + a_PlaceAnalyzeData.m_Place.start_num;
					if (a_PlaceAnalyzeData.m_Place.id[num] == a_PlaceAnalyzeData.m_Place.id[num2])
					{
						this.m_EndPos[j].m_GroupID.Add(a_PlaceAnalyzeData.m_Place.id[k]);
					}
				}
			}
			this.m_EndPos[j].m_ID = a_PlaceAnalyzeData.m_Place.id[num];
		}
		this.m_PrevIndex = new int[a_PlaceAnalyzeData.m_Place.start_num];
		this.m_EndGroupIndex = new int[a_PlaceAnalyzeData.m_Place.start_num][];
		for (int m = 0; m < a_PlaceAnalyzeData.m_Place.start_num; m++)
		{
			this.m_EndGroupIndex[m] = new int[a_PlaceAnalyzeData.m_Place.child_num[m]];
			for (int n = 0; n < a_PlaceAnalyzeData.m_Place.child_num[m]; n++)
			{
				this.m_EndGroupIndex[m][n] = a_PlaceAnalyzeData.m_Place.child_index[m][n];
			}
		}
		this.m_EndData = new System.Collections.Generic.List<CNoteAnimSS.stEndData>[a_PlaceAnalyzeData.m_Place.end_num];
		for (int num3 = 0; num3 < a_PlaceAnalyzeData.m_Place.end_num; num3++)
		{
			this.m_EndData[num3] = new System.Collections.Generic.List<CNoteAnimSS.stEndData>();
		}
	}

	/// <summary>
	/// Spawns one copy of a_Object per end position, under a_Parent at that position, and keeps its
	/// EndIcon sprite at depth 0. m_EndPos must already be filled by SetPlaceParameter.
	/// </summary>
	public void SetEndNote(UnityEngine.GameObject a_Object, UnityEngine.GameObject a_Parent)
	{
		this.m_EndIcon = new UISprite[this.m_EndPos.Length];
		for (int i = 0; i < this.m_EndPos.Length; i++)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(a_Object);
			gameObject.transform.parent = a_Parent.transform;
			Vector3 localPosition = default(Vector3);
			localPosition.Set(this.m_EndPos[i].m_Pos.x, this.m_EndPos[i].m_Pos.y, 0f);
			gameObject.transform.localPosition = localPosition;
			gameObject.transform.localRotation = Quaternion.identity;
			gameObject.transform.localScale = Vector3.@one;
			GameObject gameObject2 = gameObject.FindDeep("EndIcon", true);
			this.m_EndIcon[i] = gameObject2.GetComponent<UISprite>();
			this.m_EndIcon[i].depth = 0;
		}
	}

	/// <summary>
	/// Same as SetEndNote but for start positions, keeping each copy's marker sprite.
	/// </summary>
	public void SetStartNote(UnityEngine.GameObject a_Object, UnityEngine.GameObject a_Parent)
	{
		this.m_StartIcon = new UISprite[this.m_StartPos.Length];
		for (int i = 0; i < this.m_StartPos.Length; i++)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(a_Object);
			gameObject.transform.parent = a_Parent.transform;
			Vector3 localPosition = default(Vector3);
			localPosition.Set(this.m_StartPos[i].m_Pos.x, this.m_StartPos[i].m_Pos.y, 0f);
			gameObject.transform.localPosition = localPosition;
			gameObject.transform.localRotation = Quaternion.identity;
			gameObject.transform.localScale = Vector3.@one;
			GameObject gameObject2 = gameObject.FindDeep("marker", true);
			this.m_StartIcon[i] = gameObject2.GetComponent<UISprite>();
			this.m_StartIcon[i].depth = 0;
		}
	}

	/// <summary>
	/// Sorting by just frame lets CalcNoteAnim stop at the first idle note not yet due. Notes whose
	/// just time (frame divided by the target frame rate) is at or before a_Time are marked moved
	/// and ended, and are hidden. For example, at 60 fps with a_Time 2, notes with just frame up to
	/// 120 are skipped.
	/// </summary>
	public void CalcStart(float a_Time)
	{
		this.m_bCalc = true;
		this.m_NoteList.Sort(delegate(CNoteAnimSS.stNoteData a, CNoteAnimSS.stNoteData b)
		{
			return a.m_JustFrme - b.m_JustFrme;
		});
		this.m_NowTime = a_Time;
		for (int i = 0; i < this.m_NoteList.Count; i++)
		{
			CNoteAnimSS.stNoteData value = this.m_NoteList[i];
			float num = (float)value.m_JustFrme / (float)Application.targetFrameRate;
			if (a_Time >= num)
			{
				value.m_bMove = true;
				value.m_bEnd = true;
				value.m_Obj.SetActive(false);
			}
			this.m_NoteList[i] = value;
		}
	}

	/// <summary>
	/// Replaces the saved music data's note list with one entry per note, in current list order.
	/// Tween endpoints are written only for notes that already have a tween; the others keep a
	/// freshly constructed TweenPosData.
	/// </summary>
	public void SaveSSNoteAnim()
	{
		CMusicParameter data = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);
		if (data.note_ss_data == null)
		{
			data.note_ss_data = new System.Collections.Generic.List<CSSNoteAnimParameter>();
		}
		else
		{
			data.note_ss_data.Clear();
		}
		for (int i = 0; i < this.m_NoteList.Count; i++)
		{
			CNoteAnimSS.stNoteData stNoteData = this.m_NoteList[i];
			CSSNoteAnimParameter cSSNoteAnimParameter = new CSSNoteAnimParameter();
			cSSNoteAnimParameter.note_data = new CSSNoteAnimParameter.SSNoteData();
			cSSNoteAnimParameter.note_data.isActive = stNoteData.m_Obj.activeSelf;
			cSSNoteAnimParameter.note_data.isEnd = stNoteData.m_bEnd;
			cSSNoteAnimParameter.note_data.isMove = stNoteData.m_bMove;
			cSSNoteAnimParameter.note_tw_data = new CSSNoteAnimParameter.TweenPosData();
			CNoteTweenPosition twPos = stNoteData.m_TwPos;
			if (twPos != null)
			{
				twPos.Save(ref cSSNoteAnimParameter.note_tw_data);
			}
			data.note_ss_data.Add(cSSNoteAnimParameter);
		}
		Debug.Log("SS_Anim_Save");
	}

	/// <summary>
	/// Restores by position, so the note list must be in the same order as when it was saved, and
	/// it stops early when the saved list is shorter. Each note gets a tween rebuilt from the saved
	/// endpoints and start frame, using its own in-anim and just frames, and its circle animator
	/// jumps to CircleEnd.
	/// </summary>
	public void LoadSSNoteAnim()
	{
		CMusicParameter data = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);
		for (int i = 0; i < this.m_NoteList.Count; i++)
		{
			CNoteAnimSS.stNoteData value = this.m_NoteList[i];
			if (data.note_ss_data.Count <= i)
			{
				return;
			}
			CSSNoteAnimParameter.SSNoteData note_data = data.note_ss_data[i].note_data;
			value.m_bEnd = note_data.isEnd;
			value.m_bMove = note_data.isMove;
			value.m_Obj.SetActive(note_data.isActive);
			CNoteTweenPosition cNoteTweenPosition = value.m_TwPos;
			if (cNoteTweenPosition == null)
			{
				cNoteTweenPosition = new CNoteTweenPosition();
				value.m_TwPos = cNoteTweenPosition;
				value.m_button.m_TwPos = cNoteTweenPosition;
			}
			CSSNoteAnimParameter.TweenPosData note_tw_data = data.note_ss_data[i].note_tw_data;
			cNoteTweenPosition.Setup(value.m_Obj, note_tw_data.m_from, note_tw_data.m_to, note_tw_data.m_StartFrame, (float)value.m_InAnimFrame, value.m_JustFrme);
			value.m_button.m_CirCleAnim.Play("CircleEnd");
			this.m_NoteList[i] = value;
		}
		Debug.Log("SS_Anim_Load");
	}

	/// <summary>
	/// Snaps every note to its tween position for a_frame. Each note must already have a tween, for
	/// example after LoadSSNoteAnim.
	/// </summary>
	public void SetupTransform(int a_frame)
	{
		for (int i = 0; i < this.m_NoteList.Count; i++)
		{
			CNoteAnimSS.stNoteData stNoteData = this.m_NoteList[i];
			CNoteTweenPosition twPos = stNoteData.m_TwPos;
			twPos.SetLocalPosition(a_frame);
		}
	}

	/// <summary>
	/// Matches by root object name, so the first note with that name is the one freed; names need
	/// to be unique for the right note to be affected.
	/// </summary>
	public void EndRemove(CNoteButtonBase a_button)
	{
		for (int i = 0; i < this.m_NoteList.Count; i++)
		{
			if (this.m_NoteList[i].m_Obj.name == a_button.m_RootObj.name)
			{
				CNoteAnimSS.stNoteData stNoteData = this.m_NoteList[i];
				this.EndRemove(stNoteData);
				break;
			}
		}
	}

	/// <summary>
	/// Removes the note's end record from every end list. List.Remove compares the struct's fields,
	/// so the first identical record in each list is removed.
	/// </summary>
	private void EndRemove(CNoteAnimSS.stNoteData a_data)
	{
		for (int i = 0; i < this.m_EndData.Length; i++)
		{
			this.m_EndData[i].Remove(a_data.m_EndData);
		}
	}

	/// <summary>
	/// Does nothing until CalcStart has run, or while paused.
	/// </summary>
	public void Update(int a_NowFrame)
	{
		if (!this.m_bCalc)
		{
			return;
		}
		if (this.m_bPause)
		{
			return;
		}
		this.CalcNoteAnim(a_NowFrame);
	}

	/// <summary>
	/// For each note from m_AnimNoteStart onward, one of three cases applies. An ended note moves
	/// the start index forward. A moving note ends once a_NowFrame reaches its just frame, and this
	/// frees its end slot. An idle note launches once a_NowFrame reaches its launch frame; the
	/// first idle note not yet due stops the scan.
	/// </summary>
	public void CalcNoteAnim(int a_NowFrame)
	{
		float num = (float)a_NowFrame;
		this.m_NowTime = CDefine.ChangeSecond(a_NowFrame);
		int num2 = this.m_AnimNoteStart;
		for (int i = num2; i < this.m_NoteList.Count; i++)
		{
			if (this.m_NoteList[i].m_bEnd)
			{
				this.m_AnimNoteStart = i;
			}
			else if (this.m_NoteList[i].m_bMove)
			{
				CNoteAnimSS.stNoteData value = this.m_NoteList[i];
				if ((float)value.m_JustFrme <= num)
				{
					this.EndRemove(value);
					value.m_bEnd = true;
				}
				this.m_NoteList[i] = value;
			}
			else
			{
				float num3 = (float)this.m_NoteList[i].m_InAnimFrame;
				CUserParameter data = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
				// For example, just frame 300, offset 0, in-anim 60 and tapTiming 5 give a launch
				// frame of 300 + 0 - 60 + 5 = 245.
				float num4 = (float)this.m_NoteList[i].m_JustFrme + this.m_OffsetFrame - num3 + (float)data.tapTiming;
				if (num >= num4)
				{
					CNoteAnimSS.stNoteData value2 = this.m_NoteList[i];
					value2 = this.MoveFunc(value2, (int)num4, (int)num);
					this.m_NoteList[i] = value2;
				}
				else
				{
					break;
				}
			}
		}
	}

	/// <summary>
	/// Chooses the end index for a launching note from its start group (GroupID - 1), then starts
	/// its tween. A nonzero EndID forces end EndID - 1. PatternID 1 reuses this start's previous
	/// end. Otherwise an end is drawn at random among the allowed ones, and pattern 2 excludes the
	/// previous end.
	/// </summary>
	private CNoteAnimSS.stNoteData MoveFunc(CNoteAnimSS.stNoteData a_data, int a_StartFrame, int a_CheckFrame)
	{
		int num = a_data.m_GroupID - 1;
		int num2 = 0;
		// A GroupID of 0 or less is logged and flagged with ErrorAnimation, then the note still
		// launches from start 0 to end 0, since num2 stays 0.
		if (num < 0)
		{
			Debug.LogError("GroupID is 0!!:" + a_data.m_Obj.name);
			this.ErrorAnimation(a_data.m_Obj);
			a_data.m_bMove = true;
			num = 0;
		}
		else if (a_data.m_EndID != 0)
		{
			num2 = a_data.m_EndID - 1;
			// An EndID past the end count is logged, falls back to end 0 and still launches.
			if (num2 >= this.m_EndPos.Length)
			{
				Debug.LogError("EndID is Over!!:" + a_data.m_Obj.name);
				this.ErrorAnimation(a_data.m_Obj);
				a_data.m_bMove = true;
				a_data.m_Obj.SetActive(true);
				num2 = 0;
			}
			else
			{
				// Every end reachable from this start must pass the clash check, not only the
				// forced one. A single clash returns without a tween, leaving the note shown and
				// flagged as moving.
				for (int i = 0; i < this.m_EndGroupIndex[num].Length; i++)
				{
					if (!this.NoteCommonErrorCheck(this.m_EndGroupIndex[num][i], a_data.m_JustFrme))
					{
						Debug.LogError("Not Hit Target End!!:" + a_data.m_Obj.name);
						this.ErrorAnimation(a_data.m_Obj);
						a_data.m_bMove = true;
						a_data.m_Obj.SetActive(true);
						return a_data;
					}
				}
			}
		}
		else if (a_data.m_PatternID == 1)
		{
			num2 = this.m_PrevIndex[num];
			for (int j = 0; j < this.m_EndGroupIndex[num].Length; j++)
			{
				if (!this.NoteCommonErrorCheck(this.m_EndGroupIndex[num][j], a_data.m_JustFrme))
				{
					Debug.LogError("Not Match Pattern 1!!:" + a_data.m_Obj.name);
					this.ErrorAnimation(a_data.m_Obj);
					a_data.m_bMove = true;
					a_data.m_Obj.SetActive(true);
					return a_data;
				}
			}
		}
		else
		{
			// Candidates are the ends in this start's group that pass the clash check. For
			// example, with ends {0,1,2} and previous end 1 under pattern 2, {0,2} remains if
			// neither clashes. Random.Range with an int upper bound excludes that bound, so any
			// candidate can be drawn.
			System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
			for (int k = 0; k < this.m_EndGroupIndex[num].Length; k++)
			{
				bool flag = true;
				int num3 = this.m_EndGroupIndex[num][k];
				if (a_data.m_PatternID == 2 && num3 == this.m_PrevIndex[num])
				{
					flag = false;
				}
				if (!this.NoteCommonErrorCheck(num3, a_data.m_JustFrme))
				{
					flag = false;
				}
				if (flag)
				{
					list.Add(num3);
				}
			}
			if (list.Count == 0)
			{
				Debug.LogError("Not Match Pattern 2!!:" + a_data.m_Obj.name);
				this.ErrorAnimation(a_data.m_Obj);
				a_data.m_bMove = true;
				a_data.m_Obj.SetActive(true);
				return a_data;
			}
			if (list.Count == 1)
			{
				num2 = list[0];
			}
			else
			{
				int index = UnityEngine.Random.Range(0, list.Count);
				num2 = list[index];
			}
		}
		// Recorded before the tween starts so the next note from the same start sees this choice.
		this.m_PrevIndex[num] = num2;
		a_data.m_button.m_EndIndex = num2;
		Vector3 v = default(Vector3);
		v.Set(this.m_StartPos[num].m_Pos.x, this.m_StartPos[num].m_Pos.y, 0f);
		Vector3 v2 = default(Vector3);
		v2.Set(this.m_EndPos[num2].m_Pos.x, this.m_EndPos[num2].m_Pos.y, 0f);
		CNoteTweenPosition cNoteTweenPosition = a_data.m_TwPos;
		if (cNoteTweenPosition == null)
		{
			cNoteTweenPosition = new CNoteTweenPosition();
			a_data.m_TwPos = cNoteTweenPosition;
			a_data.m_button.m_TwPos = cNoteTweenPosition;
		}
		// The tween runs from the start marker to the chosen end marker, beginning at the launch
		// frame and lasting m_InAnimFrame frames. Setting the position for a_CheckFrame catches up
		// a note launched late.
		cNoteTweenPosition.Setup(a_data.m_Obj, v, v2, a_StartFrame, (float)a_data.m_InAnimFrame, a_data.m_JustFrme);
		cNoteTweenPosition.m_isPause = false;
		cNoteTweenPosition.SetLocalPosition(a_CheckFrame);
		a_data.m_bMove = true;
		a_data.m_Obj.SetActive(true);
		// CircleEnd is played only when it is not already the current state, so it is not
		// restarted.
		if (!a_data.m_button.m_CirCleAnim.GetCurrentAnimatorStateInfo(0).IsName("CircleEnd"))
		{
			a_data.m_button.m_CirCleAnim.Play("CircleEnd");
		}
		CNoteAnimSS.stEndData item = default(CNoteAnimSS.stEndData);
		item.m_Index = num2;
		item.m_JustFrame = a_data.m_JustFrme;
		item.m_NoteType = a_data.m_Type;
		item.m_EndFrame = a_data.m_EndJustFrame;
		// The same record is kept on the note so EndRemove can later delete this exact entry.
		this.m_EndData[num2].Add(item);
		a_data.m_EndData = item;
		return a_data;
	}

	/// <summary>
	/// Returns false when end a_EndIndex already holds a type-2 note whose end frame is at or after
	/// a_JustFrame, or a note with the same just frame. For example, a type-2 note ending at 400
	/// blocks a new note with just frame 380. Every record is checked and each clash is logged.
	/// </summary>
	private bool NoteCommonErrorCheck(int a_EndIndex, int a_JustFrame)
	{
		bool result = true;
		for (int i = 0; i < this.m_EndData[a_EndIndex].Count; i++)
		{
			CNoteAnimSS.stEndData stEndData = this.m_EndData[a_EndIndex][i];
			if (stEndData.m_NoteType == 2 && stEndData.m_EndFrame >= a_JustFrame)
			{
				Debug.LogWarning("Target End Is Place Hold");
				result = false;
			}
			if (stEndData.m_JustFrame == a_JustFrame)
			{
				Debug.LogWarning("Target End Is Equal Just Frame");
				result = false;
			}
		}
		return result;
	}

	/// <summary>
	/// Adds a new TweenScale on each call, pulsing the object between 1x and 5x with a one-second
	/// ping-pong.
	/// </summary>
	private void ErrorAnimation(GameObject a_Obj)
	{
		TweenScale tweenScale = a_Obj.AddComponent<TweenScale>();
		tweenScale.@from = new Vector3(1f, 1f, 1f);
		tweenScale.to = new Vector3(5f, 5f, 5f);
		tweenScale.style = UITweener.Style.PingPong;
		tweenScale.duration = 1f;
		tweenScale.delay = 0f;
	}

	/// <summary>
	/// Only gates Update; each tween has its own pause flag.
	/// </summary>
	public void Pause(bool a_bPause)
	{
		this.m_bPause = a_bPause;
	}
}
