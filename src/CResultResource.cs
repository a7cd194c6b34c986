/*
 * Holds result-direction rows deserialized into result_resource and finds one by character, class
 * and rank with a linear scan.
 */
using UnityEngine;

/// <summary>
/// リザルト演出のリソース表 (JSON)。アイドル・クラス・プレイランクごとに
/// カメラ/キャラモーション、リップ、ボイス、キュー、立ち位置を持つ
/// </summary>
public class CResultResource
{
	public class CData
	{
		public int ChrID;		// キャラクターID
		public int ClassID;		// クラスID
		public int Rank;		// プレイランク (1..6)
		public int CamMot;		// カメラモーション
		public int ChrMot;		// キャラモーション
		public int LipPack;		// リップ
		public int VoicePack;	// ボイス
		public int QueID;		// キュー
		public float OffsetX;
		public float OffsetY;
		public float OffsetZ;
		public float RotateY;
	}

	public CData[] result_resource;

	/// <summary>
	/// キャラクター・クラス・ランクが合う行。無ければ null
	/// </summary>
	public CData GetData( int a_ChrID, int a_ClassID, int a_Rank )
	{
		if( result_resource == null )
		{
			return null;
		}
		for( int i = 0; i < result_resource.Length; i++ )
		{
			CData data = result_resource[i];
			// The first row matching all three keys wins. A missing table or no match returns
			// null, so callers must check the result.
			if( data.ChrID == a_ChrID && data.ClassID == a_ClassID && data.Rank == a_Rank )
			{
				return data;
			}
		}
		return null;
	}
}
