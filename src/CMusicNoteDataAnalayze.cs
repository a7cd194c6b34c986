/*
 * Parses a binary note chart into a header, a list of note records and a list of slide records,
 * then copies single notes out into CMusicNoteData objects. LoadData must run first. It walks the
 * byte array with one running cursor, reading a fixed-size block per note and per slide. Names are
 * stored in a separate area and fetched through GetName using an offset relative to the header's
 * name offset. SetNoteData then reads m_Note and m_Slide by index and gathers every slide whose
 * parent index equals that note's index.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class CMusicNoteDataAnalayze {
	public struct stNoteData {
		public int m_Id;

		public int m_Type;

		public int m_FlickVec;

		public int m_StartJustFrame;

		public int m_EndJustFrame;

		public int m_InAnimFrame;

		public int[,] m_PressFrameList;

		public int[,] m_ReleaseFrameList;

		public int[] m_Value;

		public bool[] m_EventFlag;

		public string m_Name;

		public int m_GroupID;

		public int m_PatternID;

		public int m_SetEndID;
	}

	public struct stNoteHeader {
		public int m_NoteNum;

		public int m_SlideNum;

		public int m_NoteTopOffset;

		public int m_SlideTopOffset;

		public int m_NameTopOffset;
	}

	public struct stSlideData {
		public int m_ParentIndex;

		public int m_JustFrame;

		public string m_Name;
	}

    /// <summary>
    /// Filled by LoadData before any record is read, which matters because GetName needs
    /// m_NameTopOffset while the notes are still being parsed.
    /// </summary>
    public CMusicNoteDataAnalayze.stNoteHeader m_Header;

	public System.Collections.Generic.List<CMusicNoteDataAnalayze.stNoteData> m_Note;

	public System.Collections.Generic.List<CMusicNoteDataAnalayze.stSlideData> m_Slide;

	/// <summary>
	/// Copies note a_Index into a_Data, which must already exist with its arrays allocated, since
	/// elements are written in place rather than the arrays being replaced. An index at or past the
	/// note count is logged and leaves a_Data unchanged.
	/// </summary>
	public void SetNoteData(ref CMusicNoteData a_Data, int a_Index)
	{
		if (a_Index >= this.m_Note.Count)
		{
			Debug.Log("Count Over!! index:" + a_Index + " max:" + this.m_Note.Count);
			return;
		}
		a_Data.m_Id = this.m_Note[a_Index].m_Id;
		a_Data.m_type = this.m_Note[a_Index].m_Type;
		a_Data.m_StartJustFrame = this.m_Note[a_Index].m_StartJustFrame;
		a_Data.m_EndJustFrame = this.m_Note[a_Index].m_EndJustFrame;
		a_Data.m_InAnimFrame = this.m_Note[a_Index].m_InAnimFrame;
		// Loop bounds come from the source arrays, so a_Data's arrays must be at least as large;
		// both sides are 2x4 when the source was filled by LoadData.
		for (int i = 0; i < this.m_Note[a_Index].m_PressFrameList.GetLength(0); i++)
		{
			for (int j = 0; j < this.m_Note[a_Index].m_PressFrameList.GetLength(1); j++)
			{
				a_Data.m_PressFrameList[i, j] = this.m_Note[a_Index].m_PressFrameList[i, j];
			}
		}
		for (int k = 0; k < this.m_Note[a_Index].m_ReleaseFrameList.GetLength(0); k++)
		{
			for (int l = 0; l < this.m_Note[a_Index].m_ReleaseFrameList.GetLength(1); l++)
			{
				a_Data.m_ReleaseFrameList[k, l] = this.m_Note[a_Index].m_ReleaseFrameList[k, l];
			}
		}
		a_Data.m_FlickVec = this.m_Note[a_Index].m_FlickVec;
		for (int m = 0; m < this.m_Note[a_Index].m_EventFlag.Length; m++)
		{
			a_Data.m_EventFlag[m] = this.m_Note[a_Index].m_EventFlag[m];
		}
		for (int n = 0; n < this.m_Note[a_Index].m_Value.Length; n++)
		{
			a_Data.m_NoteValue[n] = this.m_Note[a_Index].m_Value[n];
		}
		a_Data.m_NoteName = this.m_Note[a_Index].m_Name;
		a_Data.m_GroupID = this.m_Note[a_Index].m_GroupID;
		a_Data.m_PatternID = this.m_Note[a_Index].m_PatternID;
		a_Data.m_EndID = this.m_Note[a_Index].m_SetEndID;
		// A fresh list is built on each call, so repeated calls do not accumulate names. Every
		// slide is scanned, and matches keep their file order.
		a_Data.m_SlideNameList = new System.Collections.Generic.List<string>();
		for (int num = 0; num < this.m_Slide.Count; num++)
		{
			if (this.m_Slide[num].m_ParentIndex == a_Index)
			{
				a_Data.m_SlideNameList.Add(this.m_Slide[num].m_Name);
			}
		}
	}

	/// <summary>
	/// Reads a 20-byte header of five ints, then m_NoteNum note blocks back to back, then
	/// m_SlideNum slide blocks. Each note block is 122 bytes: six ints (24), press table (32),
	/// release table (32), three values (12), two one-byte flags (2), name offset and size (8) and
	/// three ids (12). Each slide block is 16 bytes. For example, with 2 notes the first slide
	/// block starts at byte 20 + 2 * 122 = 264.
	/// </summary>
	public void LoadData(byte[] a_Data)
	{
		int num = 0;
		this.m_Header.m_NoteNum = BitConverter.ToInt32(a_Data, num);
		num += 4;
		this.m_Header.m_SlideNum = BitConverter.ToInt32(a_Data, num);
		num += 4;
		this.m_Header.m_NoteTopOffset = BitConverter.ToInt32(a_Data, num);
		num += 4;
		this.m_Header.m_SlideTopOffset = BitConverter.ToInt32(a_Data, num);
		num += 4;
		this.m_Header.m_NameTopOffset = BitConverter.ToInt32(a_Data, num);
		num += 4;
		// The lists are replaced rather than appended to, so a second LoadData discards earlier
		// data.
		this.m_Note = new System.Collections.Generic.List<CMusicNoteDataAnalayze.stNoteData>();
		for (int i = 0; i < this.m_Header.m_NoteNum; i++)
		{
			CMusicNoteDataAnalayze.stNoteData item = default(CMusicNoteDataAnalayze.stNoteData);
			item.m_Id = BitConverter.ToInt32(a_Data, num);
			num += 4;
			item.m_Type = BitConverter.ToInt32(a_Data, num);
			num += 4;
			item.m_FlickVec = BitConverter.ToInt32(a_Data, num);
			num += 4;
			item.m_StartJustFrame = BitConverter.ToInt32(a_Data, num);
			num += 4;
			item.m_EndJustFrame = BitConverter.ToInt32(a_Data, num);
			num += 4;
			item.m_InAnimFrame = BitConverter.ToInt32(a_Data, num);
			num += 4;
			item.m_PressFrameList = new int[2, 4];
			for (int j = 0; j < item.m_PressFrameList.GetLength(0); j++)
			{
				for (int k = 0; k < item.m_PressFrameList.GetLength(1); k++)
				{
					item.m_PressFrameList[j, k] = BitConverter.ToInt32(a_Data, num);
					num += 4;
				}
			}
			item.m_ReleaseFrameList = new int[2, 4];
			for (int l = 0; l < item.m_ReleaseFrameList.GetLength(0); l++)
			{
				for (int m = 0; m < item.m_ReleaseFrameList.GetLength(1); m++)
				{
					item.m_ReleaseFrameList[l, m] = BitConverter.ToInt32(a_Data, num);
					num += 4;
				}
			}
			item.m_Value = new int[3];
			for (int n = 0; n < 3; n++)
			{
				item.m_Value[n] = BitConverter.ToInt32(a_Data, num);
				num += 4;
			}
			item.m_EventFlag = new bool[2];
			// Each flag takes one byte, and BitConverter.ToBoolean treats any nonzero byte as
			// true. This is the only step that advances the cursor by 1 rather than 4.
			for (int num2 = 0; num2 < 2; num2++)
			{
				item.m_EventFlag[num2] = BitConverter.ToBoolean(a_Data, num);
				num++;
			}
			// The name offset and size point into the name area, not at the cursor, so reading the
			// name does not move num.
			int a_Offset = BitConverter.ToInt32(a_Data, num);
			num += 4;
			int a_Size = BitConverter.ToInt32(a_Data, num);
			num += 4;
			item.m_Name = this.GetName(a_Data, a_Offset, a_Size);
			item.m_GroupID = BitConverter.ToInt32(a_Data, num);
			num += 4;
			item.m_PatternID = BitConverter.ToInt32(a_Data, num);
			num += 4;
			item.m_SetEndID = BitConverter.ToInt32(a_Data, num);
			num += 4;
			this.m_Note.Add(item);
		}
		this.m_Slide = new System.Collections.Generic.List<CMusicNoteDataAnalayze.stSlideData>();
		for (int num3 = 0; num3 < this.m_Header.m_SlideNum; num3++)
		{
			CMusicNoteDataAnalayze.stSlideData item2 = default(CMusicNoteDataAnalayze.stSlideData);
			item2.m_ParentIndex = BitConverter.ToInt32(a_Data, num);
			num += 4;
			int a_Offset2 = BitConverter.ToInt32(a_Data, num);
			num += 4;
			int a_Size = BitConverter.ToInt32(a_Data, num);
			num += 4;
			item2.m_Name = this.GetName(a_Data, a_Offset2, a_Size);
			item2.m_JustFrame = BitConverter.ToInt32(a_Data, num);
			num += 4;
			this.m_Slide.Add(item2);
		}
	}

	/// <summary>
	/// Decodes a_Size bytes as UTF-8, starting at m_NameTopOffset + a_Offset. For example, a name
	/// area at 500 with offset 12 is read from byte 512. A size of 0 gives an empty string.
	/// </summary>
	public string GetName(byte[] a_Data, int a_Offset, int a_Size)
	{
		int index = this.m_Header.m_NameTopOffset + a_Offset;
		return Encoding.GetEncoding("utf-8").GetString(a_Data, index, a_Size);
	}
}
