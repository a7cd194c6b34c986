/*
 * Parses a binary placement file into m_Place, reading 4-byte values with BitConverter in the
 * machine's byte order. The order is: start and end counts, then an x, y position and an id for
 * each of their combined total, then a child count per start entry, then each start entry's child
 * indices.
 */
using System;
using UnityEngine;

/// <summary>
/// SS配置ファイル解析
/// </summary>
public class CMusicPlaceAnalyze
{
	public struct stNotePlaceData
	{
		public int start_num;
		public int end_num;
		public Vector2[] note_pos;
		public int[] id;
		public int[] child_num;
		public int[][] child_index;
	}
	
	public CMusicPlaceAnalyze.stNotePlaceData m_Place;

	public void LoadData(byte[] a_Data)
	{
		int index = 0;
		this.m_Place.start_num = BitConverter.ToInt32(a_Data, index);
		index += 4;
		this.m_Place.end_num = BitConverter.ToInt32(a_Data, index);
		index += 4;
		// Positions and ids cover start and end entries together, while child data covers start
		// entries only. Example: start 2 and end 3 give 5 positions and ids and 2 child counts.
		int num = this.m_Place.start_num + this.m_Place.end_num;
		this.m_Place.note_pos = new Vector2[num];
		for (int i = 0; i < num; i++)
		{
			this.m_Place.note_pos[i].x = BitConverter.ToSingle(a_Data, index);
			index += 4;
			this.m_Place.note_pos[i].y = BitConverter.ToSingle(a_Data, index);
			index += 4;
		}
		this.m_Place.id = new int[num];
		for (int j = 0; j < num; j++)
		{
			this.m_Place.id[j] = BitConverter.ToInt32(a_Data, index);
			index += 4;
		}
		this.m_Place.child_num = new int[this.m_Place.start_num];
		for (int k = 0; k < this.m_Place.start_num; k++)
		{
			this.m_Place.child_num[k] = BitConverter.ToInt32(a_Data, index);
			index += 4;
		}
		this.m_Place.child_index = new int[this.m_Place.start_num][];
		// Child index lists are read in start-entry order, each as long as its count, so a count
		// of zero gives an empty list.
		for (int l = 0; l < this.m_Place.start_num; l++)
		{
			this.m_Place.child_index[l] = new int[this.m_Place.child_num[l]];
			for (int m = 0; m < this.m_Place.child_num[l]; m++)
			{
				this.m_Place.child_index[l][m] = BitConverter.ToInt32(a_Data, index);
				index += 4;
			}
		}
	}
}
