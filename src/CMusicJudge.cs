/*
 * Grades note hits and records the results. CaclJudgeFrame turns an input frame into one of four
 * grades by testing the note's frame windows in order. Judge then applies miss cover and rank-up,
 * plays the grade's sound effect, counts the grade in the music save data, keeps the notes judged
 * on the latest frame, and starts the animations through SetJudgeAnim. Setup and Release bracket
 * play around the sound pack that the user's judge sound setting picks, where 0 means none.
 */
using UnityEngine;

public class CMusicJudge
{
	public enum eJUDGE
	{
		eMISS = 0,
		eGOOD = 1,
		eGREAT = 2,
		ePERFECT = 3,
		eMAX = 4,
	}

	/// <summary>
	/// 判定結果を int のまま比べるための定数 (eJUDGE と同じ値)
	/// </summary>
	public static class eMusicJudge
	{
		public const int Miss = (int)eJUDGE.eMISS;
		public const int Good = (int)eJUDGE.eGOOD;
		public const int Great = (int)eJUDGE.eGREAT;
		public const int Perfect = (int)eJUDGE.ePERFECT;
	}

	/// <summary>
	/// Both string arrays are indexed by eJUDGE value; AnimStrList entries are the animator bool
	/// names set for a grade other than miss.
	/// </summary>
	public string[] JudgeStr = { "Miss" , "Good" , "Great" , "Perfect" , };

	public string[] AnimStrList = { "Miss" , "Good" , "Great" , "Just" , };

	private Color[] m_ColorList = { Color.white , Color.white , Color.white , Color.white , };

	/// <summary>
	/// Added to every window bound together with the user's tapTiming setting.
	/// </summary>
	public int m_OffsetFrame = -5;

	/// <summary>
	/// Positive values widen the GREAT and GOOD windows in CaclJudgeFrame, and negative values
	/// narrow them.
	/// </summary>
	public int m_OffsetJudgeFrame = 0;

	//--------------------------------------------.
	// 手動でなる可能性のある時.
	//--------------------------------------------.
	public void Setup()
	{
		CUserParameter userParam = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);

		if ( userParam.judgeSeType != 0 )
		{
			int pack = CMonoSingleton<CTableManager>.Instance.m_SettingJudgeSe.setting_judge_se [userParam.judgeSeType].Pack;
			int [] se = CMonoSingleton<CTableManager>.Instance.m_SettingJudgeSe.setting_judge_se [userParam.judgeSeType].Se;
			for ( int i = 0 ; i < se.Length ; i++ )
			{
				// Each cue is started and then paused at once; the handles are not stored, so
				// nothing here resumes or stops them.
				int handle = CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_SE , pack , se [i] , false , 0 , true , 0 );
				CMonoSingleton<CSoundManager>.Instance.Pause( CSoundManager.eSoundType.eST_SE , handle , true );
			}
		}
	}

	public void Release()
	{
		CUserParameter userParam = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
		if ( userParam.judgeSeType != 0 )
		{
			int pack = CMonoSingleton<CTableManager>.Instance.m_SettingJudgeSe.setting_judge_se [userParam.judgeSeType].Pack;
			CMonoSingleton<CSoundManager>.Instance.DeleteCueSheet( pack );
		}
	}

	public void Judge( CNoteButtonBase a_Button , int a_RankUp , bool a_bMissCover )
	{
		// Miss cover runs before rank-up, so a covered miss can rise further, e.g. MISS with cover
		// and rank-up 1 ends as GREAT.
		if ( a_bMissCover && a_Button.m_JudgeResult == (int)eJUDGE.eMISS )
		{
			a_Button.m_JudgeResult = (int)eJUDGE.eGOOD;
		}
		if ( a_RankUp > 0 )
		{
			a_Button.m_JudgeResult += a_RankUp;
			// Rank-up is capped at PERFECT, e.g. GREAT (2) plus 3 gives 5, which is set back to 3.
			if ( a_Button.m_JudgeResult >= (int)eJUDGE.eMAX )
			{
				a_Button.m_JudgeResult = (int)eJUDGE.ePERFECT;
			}
		}

		if ( a_Button.m_bSe )
		{
			CUserParameter userParam = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
			if ( userParam.judgeSeType != 0 )
			{
				int pack = CMonoSingleton<CTableManager>.Instance.m_SettingJudgeSe.setting_judge_se [userParam.judgeSeType].Pack;
				int [] se = CMonoSingleton<CTableManager>.Instance.m_SettingJudgeSe.setting_judge_se [userParam.judgeSeType].Se;

				// The SE array is indexed by grade, so each pack needs at least four entries.
				CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_SE , pack , se [a_Button.m_JudgeResult] , false , 0 , true , 0 );
			}
		}

		var music_data = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);

		var marker = a_Button.m_MarkerIndex;
		// Note type indexes start at 1, so the input slot is one less.
		var input = a_Button.m_NoteTypeIndex - 1;
		var judge = a_Button.m_JudgeResult;

		music_data.m_SendParameter.judge_count [ marker ] [ input ] [ judge ]++;

		// m_PrevNote holds each note judged on the latest judge frame: a new frame restarts the
		// list, and the same frame appends to it.
		if ( music_data.m_PrevTime != a_Button.m_JudgeFrame )
		{
			// データクリア
			music_data.m_PrevNote.Clear();

			// 新規作成
			CPrevNoteData prev = new CPrevNoteData();
			prev.m_PrevInputType = a_Button.m_NoteTypeIndex;
			prev.m_PrevMarkerType = a_Button.m_MarkerIndex;
			prev.m_PrevJudge = a_Button.m_JudgeResult;
			prev.m_PrevNoteId = a_Button.m_NoteData.m_Id;

			music_data.m_PrevNote.Add( prev );
			music_data.m_PrevTime = a_Button.m_JudgeFrame;
		}
		else
		{
			CPrevNoteData prev = new CPrevNoteData();
			prev.m_PrevInputType = a_Button.m_NoteTypeIndex;
			prev.m_PrevMarkerType = a_Button.m_MarkerIndex;
			prev.m_PrevJudge = a_Button.m_JudgeResult;
			prev.m_PrevNoteId = a_Button.m_NoteData.m_Id;

			music_data.m_PrevNote.Add( prev );
		}

		SetJudgeAnim( a_Button , a_Button.m_JudgeResult );
		a_Button.m_End = true;
	}

	public float GetJudgeCoeff( int a_Judge )
	{
		// The correction row is 4 minus the grade (PERFECT uses 1, MISS uses 4), and the
		// percentage becomes a factor, e.g. 120 gives 1.2.
		int value = CMonoSingleton<CTableManager>.Instance.m_MstJudgeCorrection.GetJudgeCorrection(4 - a_Judge);

		return value / 100.0f;
	}

	public int PressJudgeFrame( int a_Frame , CNoteButtonBase a_Button )
	{
		// The note's own window array is passed, so any offset adjustment in CaclJudgeFrame is
		// written into the note data.
		int [,] frames = a_Button.m_NoteData.m_PressFrameList;
 		int judge = CaclJudgeFrame( a_Frame , frames );
 		return judge;
	}

	public int ReleaseJudgeFrame( int a_Frame , CNoteButtonBase a_Button )
	{
		int [,] frames = a_Button.m_NoteData.m_ReleaseFrameList;
		int judge = CaclJudgeFrame( a_Frame , frames );
		return judge;
	}

	public int CaclJudgeFrame( int a_Frame , int[,] a_FrameList )
	{
		int ret = 0;

		// Column i of the frame list maps to table[i]: column 0 PERFECT, 1 GREAT, 2 GOOD, 3 MISS.
		int [] table = { (int)eJUDGE.ePERFECT , (int)eJUDGE.eGREAT , (int)eJUDGE.eGOOD , (int)eJUDGE.eMISS , };

		if ( m_OffsetJudgeFrame > 0 )
		{
			// Uses integer halves, e.g. offset 3 moves GREAT's begin 1 earlier, its end 2 later,
			// and GOOD's end 1 later.
			a_FrameList [ 0 , 1 ] -= m_OffsetJudgeFrame/2;
			a_FrameList [ 1 , 1 ] += m_OffsetJudgeFrame%2 + m_OffsetJudgeFrame/2;

			a_FrameList [ 0 , 2 ] -= (m_OffsetJudgeFrame-2)/2;
			a_FrameList [ 1 , 2 ] += (m_OffsetJudgeFrame-1)/2;
		}
		else if ( m_OffsetJudgeFrame < 0 )
		{
			// Division truncates toward zero, e.g. offset -3 moves GREAT's begin 2 later and its
			// end 1 earlier, and moves both of GOOD's bounds 1 inward.
			a_FrameList [ 0 , 1 ] -= (m_OffsetJudgeFrame-1)/2;
			a_FrameList [ 1 , 1 ] += m_OffsetJudgeFrame/2;

			a_FrameList [ 0 , 2 ] -= (m_OffsetJudgeFrame-3)/4;
			a_FrameList [ 1 , 2 ] += (m_OffsetJudgeFrame-2)/4;
		}

		CUserParameter userParam = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);

		// Row 0 is the first and row 1 the last accepted frame; the first column containing the
		// frame wins, and if none does, ret stays at the last column, which with four columns is
		// MISS.
		for ( int i = 0; i < a_FrameList.GetLength( 1 ) ; i++ )
		{
			// E.g. bounds -2..2 with tapTiming 0 and the default offset of -5 accept frames -7 to
			// -3.
			int begin = a_FrameList[0,i] + userParam.tapTiming + m_OffsetFrame;
			int end = a_FrameList[1,i] + userParam.tapTiming + m_OffsetFrame;

			ret = i;

			var ok = true;
			if ( begin > a_Frame ) { ok = false; }
			if ( a_Frame > end ) { ok = false; }
			if ( ok ) { break; }
		}

		ret = table [ ret ];

		return ret;
	}

	private void SetJudgeAnim( CNoteButtonBase a_Object , int a_Judge )
	{
		var judgeSprite = a_Object.m_NoteData.m_JudgeSprite;
		// The grade indexes the atlas sprite list, so the atlas must list its judge sprites in
		// eJUDGE order.
		judgeSprite.spriteName = judgeSprite.atlas.spriteList[a_Judge].name;
		judgeSprite.MakePixelPerfect();

		if ( a_Judge == (int)eJUDGE.eMISS )
		{
			a_Object.m_NoteData.m_Animator.SetBool( "Miss" , true );

			a_Object.m_NoteData.m_CirCleAnimator.SetBool("Judge", true);
		}
		else
		{
			a_Object.m_Anim.SetBool( "Judge" , true );

			CUserParameter userParam = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);

			// An effectType of 0 sets the None state instead of the grade's animation name.
			if (userParam.effectType == 0)
			{
				a_Object.m_Anim.SetBool("None", true);
			}
			else
			{
				a_Object.m_Anim.SetBool(AnimStrList[a_Judge], true);
			}

			a_Object.m_CirCleAnim.SetBool( "Judge" , true );

			for ( int i = 0; i < a_Object.m_HitUISpr.Length; i++ )
			{
				// Only RGB is replaced; each sprite keeps its alpha.
				Color setColor = a_Object.m_HitUISpr[i].color;

				setColor.r = m_ColorList[a_Judge].r;
				setColor.g = m_ColorList[a_Judge].g;
				setColor.b = m_ColorList[a_Judge].b;

				a_Object.m_HitUISpr[i].color = setColor;
			}
		}
	}
}
