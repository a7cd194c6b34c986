/*
 * Holds the runtime state of one note. CMusicNoteDataAnalayze.SetNoteData copies the parsed
 * timing, type, flick, value, flag and grouping fields into it; the sprite, animators, judge and
 * press data are set by other code. The press and release tables are preallocated as 2x4, and the
 * value and flag arrays as 3 and 2. These match the sizes LoadData reads, so the copy can write
 * element by element into existing arrays.
 */
using System.Collections.Generic;
using UnityEngine;

public class CMusicNoteData {
	public enum eFLICK_VEC {
		eUP,
		eLEFT,
		eDOWN,
		eRIGHT,
		eMAX
	}

	public enum eNOTE_TEX {
		eBLUE,
		eGREEN,
		eRED,
		eMAX
	}

	public enum eNOTE_TYPE {
		eTAP,
		eFLICK,
		eHOLD,
		eSLIDE,
		eMAX
	}

	public struct stPressData {
		public UnityEngine.Vector3 m_PressVec;
		public int m_PressIndex;
	}

	public int m_Id;

	public int m_type;

	public int m_FlickVec;

	public int[,] m_PressFrameList = new int[2, 4];

	public int[,] m_ReleaseFrameList = new int[2, 4];

	public int m_StartJustFrame;

	public int m_EndJustFrame;

	public int m_InAnimFrame;

	public string m_NoteName;

	public System.Collections.Generic.List<string> m_SlideNameList;

	public UISprite m_JudgeSprite;

	public Animator m_Animator;

	public Animator m_CirCleAnimator;

	public int m_PressJudge;

	public bool[] m_EventFlag = new bool[2];

	public int[] m_NoteValue = new int[3];

	public CMusicNoteData.stPressData m_PressData;

	public int m_GroupID;

	public int m_PatternID;

	public int m_EndID;
}
